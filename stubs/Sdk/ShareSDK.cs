// Stands in for the ShareSDK Unity plugin (cn.sharesdk.unity3d: ShareSDK component, ShareContent,
// PlatformType, ContentType): records what was asked to be shared; nothing is ever shared.
using System.Collections.Generic;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public enum PlatformType
    {
    }

    public enum ContentType
    {
        Image = 2
    }

    public class ShareContent
    {
        Dictionary<string, object> shareParams = new Dictionary<string, object>();

        public void SetText(string text) { shareParams["text"] = text; }
        public void SetTitle(string title) { shareParams["title"] = title; }
        public void SetTitleUrl(string titleUrl) { shareParams["titleUrl"] = titleUrl; }
        public void SetSite(string site) { shareParams["site"] = site; }
        public void SetSiteUrl(string siteUrl) { shareParams["siteUrl"] = siteUrl; }
        public void SetUrl(string url) { shareParams["url"] = url; }
        public void SetComment(string comment) { shareParams["comment"] = comment; }
        public void SetShareType(int shareType) { shareParams["type"] = shareType; }
        public void SetImagePath(string imagePath) { shareParams["imagePath"] = imagePath; }

        internal object Get(string key)
        {
            object value;
            shareParams.TryGetValue(key, out value);
            return value;
        }
    }

    public class ShareSDK : MonoBehaviour
    {
        /// <summary>Calls made, e.g. "ShowPlatformList:IMAGEPATH" (the share list opened with that image).</summary>
        public static List<string> Calls = new List<string>();

        public int ShowPlatformList(PlatformType[] platforms, ShareContent content, int x, int y)
        {
            Calls.Add("ShowPlatformList:" + content.Get("imagePath"));
            return Calls.Count;
        }

        /// <summary>Test-only (stand-in): clears the recorded calls.</summary>
        public static void Reset()
        {
            Calls.Clear();
        }
    }
}
