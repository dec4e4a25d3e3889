/*
 * Alert shown when the last level is cleared; its one button posts an interface-change
 * notification whose "type" entry asks for the entryLevel screen.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class BeClearedByTheCustoms : UIAlertLayer {
    public Button _BeClearedByTheCustomsRefresh;
    // Use this for initialization
    void Start()
    {
        _BeClearedByTheCustomsRefresh.onClick.AddListener(() =>
        {
            Hashtable hash = new Hashtable();
            hash.Add("type", (int)kManagements.entryLevel);
            PostNotification(kNotificationKeys.TheInterfaceConversion,hash);
        });
    }
    // Update is called once per frame

    void Update () {
	
	}
}
