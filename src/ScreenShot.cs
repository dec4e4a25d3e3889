/*
 * Shows the captured texture passed in Param["sprite"] on both images. The next-level button
 * clears MouthMove.savedPosition and posts a Level interface change. The share button names the
 * shot with a new GUID and hands define.texture2D to OnShareNative.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class ScreenShot : UIAlertLayer {
    public Image[] obj;
    public Button ScreenShotOBj;
    public Button TheNextLevel;
  

    // Use this for initialization
    void Start () {
     
        obj[0].sprite = ChangeToSprite((Texture2D)Param["sprite"]);
        obj[1].sprite = ChangeToSprite((Texture2D)Param["sprite"]);
        TheNextLevel.onClick.AddListener(() =>
        {
            MouthMove.savedPosition = new Vector3(0f, 0f, 0f);
            Hashtable hash = new Hashtable();
            hash.Add("type", (int)kManagements.Level);
            PostNotification(kNotificationKeys.TheInterfaceConversion, hash);
        });
        ScreenShotOBj.onClick.AddListener(() =>
        {
            // A fresh GUID for each share keeps every saved file name distinct.
            define.texture2DName = System.Guid.NewGuid().ToString();
            OnShareNative(define.texture2D, define.texture2DName);
        });
    }
	// Update is called once per frame
	void Update () {
		
	}
}
