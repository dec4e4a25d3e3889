/*
 * Share helper that encodes a screenshot as PNG and writes it under Application.persistentDataPath
 * with a random GUID name. It then opens the ShareSDK platform list with that image as the
 * content. Start must run first, so that sSDK holds the ShareSDK component from the same object.
 */
using UnityEngine;
using cn.sharesdk.unity3d;
public class ShareDemo : define {
    private ShareSDK sSDK;

    // Use this for initialization
    void Start()
    {
        sSDK = this.gameObject.GetComponent<ShareSDK>();

    }

    // Update is called once per frame
    void Update()
    {

    }


    public void Capture(Texture2D screenShot)
    {
        ShareContent content = new ShareContent();
            content.SetText("分享text");
            content.SetTitle("分享Title");
            content.SetTitleUrl("http://www.site.example");
            content.SetSite("分享site");
            content.SetSiteUrl("http://http://www.site.example");
            content.SetUrl("http://http://www.site.example");
            content.SetComment("分享Comment");
            // The Image type makes the share use the file given to SetImagePath below.
            content.SetShareType((int)ContentType.Image);
            random = System.Guid.NewGuid().ToString();
            byte[] bytes = screenShot.EncodeToPNG();
            string filePath = Application.persistentDataPath + "/" + random + ".png";
            System.IO.File.WriteAllBytes(filePath, bytes);
            // This is the same path as filePath; the file is written before the platform list
            // opens.
            content.SetImagePath(Application.persistentDataPath + "/" + random + ".png");
           sSDK.ShowPlatformList(null, content, 100, 100);
    }
}
