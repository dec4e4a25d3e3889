/*
 * Level-passed alert: one button posts an interface change to the MinorLevelSelection screen, and
 * the other posts the SwitchingCARDSCommon notification with no payload.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class PassBBounced : UIAlertLayer {
    public Button _PassBBounced;
    public Button _PassBTheNextLevel;        

    // Use this for initialization
    void Start()
    {
        _PassBBounced.onClick.AddListener(() =>
        {
            Hashtable hash = new Hashtable();
            hash.Add("type", (int)kManagements.MinorLevelSelection);
            PostNotification(kNotificationKeys.TheInterfaceConversion, hash);
        });
        _PassBTheNextLevel.onClick.AddListener(() =>
        {
            PostNotification(kNotificationKeys.SwitchingCARDSCommon);

        });
    }
    // Update is called once per frame
    void Update () {
		
	}
}
