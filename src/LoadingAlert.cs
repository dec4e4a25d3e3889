/*
 * Closes this alert once the CloseLoding notification is posted.
 */
using UnityEngine;
using System.Collections;

public class LoadingAlert : UIAlertLayer
{
	private void Start ()
	{
		RegistNotification(this, kNotificationKeys.CloseLoding, removeLoding);
	}


	public void removeLoding(Hashtable hash = null)
    {
        onClose();
    }
}
