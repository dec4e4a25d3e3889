using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using cn.sharesdk.unity3d;

/// <summary>
/// Base of the game's scripts: the single managers, notifications, shared level state and helpers.
/// </summary>
public class define : MonoBehaviour
{
    //单例 (set in their Awake)
    public static GameManager _gameManager;
    public static MaskLayer _maskLayer;
    public static PlayerCache _playerCache;
    public static PlayerCore _playerCore;

    /// <summary>
    /// Lock state of a level or handbook entry, stored as its number (0..3) in the database.
    /// </summary>
    public enum kAlert
    {
        Lock,
        Unlock,
        PassABarrier,
        JumpOff,
    }

    //关卡共用
    /// <summary>
    /// Tutorial hint images of the level screen (levels 2 and 3).
    /// </summary>
    public static GameObject[] images;
    public static GameObject[] images1;
    /// <summary>
    /// 0 mouth (MouthMove), 1 hand (HandMove / HandWay).
    /// </summary>
    public static GameObject[] control = new GameObject[2];
    /// <summary>
    /// Restart (restartObj) and next-level (nextLevelObj) buttons of the set panel.
    /// </summary>
    public static GameObject restartObj;
    public static GameObject nextLevelObj;
    public static bool GobjBool;
    public static HingeJoint2D layDown;
    public static Transform meatAnchor;
    public static int intImage;
    public static int failCount;
    public static int secondsSinceTap;
    public static bool KBool;
    public static string random;
    public static Texture2D texture2D;
    public static string texture2DName;
    public static bool isChineseVersion;
    public static Vector2 _scaledScreenSize;
    /// <summary>
    /// Animator of the mouth (MouthMove).
    /// </summary>
    public Animator MouthAnimatorobj;

    //通知
    static Dictionary<kNotificationKeys, List<KeyValuePair<UnityEngine.Object, Action<Hashtable>>>> notifications = new Dictionary<kNotificationKeys, List<KeyValuePair<UnityEngine.Object, Action<Hashtable>>>>();

    /// <summary>
    /// handler is called on every PostNotification of key while owner is not destroyed.
    /// </summary>
    public void RegistNotification(UnityEngine.Object owner, kNotificationKeys key, Action<Hashtable> handler)
    {
        if (!notifications.ContainsKey(key))
        {
            notifications.Add(key, new List<KeyValuePair<UnityEngine.Object, Action<Hashtable>>>());
        }
        notifications[key].Add(new KeyValuePair<UnityEngine.Object, Action<Hashtable>>(owner, handler));
    }

    public static void PostNotification(kNotificationKeys key, Hashtable hash = null)
    {
        if (!notifications.ContainsKey(key))
        {
            return;
        }
        // Handlers of destroyed owners are dropped; the copy lets a handler post or register again.
        notifications[key].RemoveAll(item => item.Key == null);
        foreach (KeyValuePair<UnityEngine.Object, Action<Hashtable>> item in notifications[key].ToArray())
        {
            if (item.Key != null)
            {
                item.Value(hash);
            }
        }
    }

    /// <summary>
    /// Parses an enum value from its name or its number, e.g. "103" to kManagements.Level.
    /// </summary>
    public static T ParseEnum<T>(string value)
    {
        return (T)Enum.Parse(typeof(T), value);
    }

    public static Sprite ChangeToSprite(Texture2D texture)
    {
        return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
    }

    /// <summary>
    /// True when the point is in front of the main camera and inside its view.
    /// </summary>
    public bool IsInView(Vector3 worldPos)
    {
        Vector3 viewPos = Camera.main.WorldToViewportPoint(worldPos);
        return viewPos.z > 0 && viewPos.x >= 0 && viewPos.x <= 1 && viewPos.y >= 0 && viewPos.y <= 1;
    }

    /// <summary>
    /// Renders the camera into a texture of the rect's size and returns its pixels.
    /// </summary>
    public Texture2D CaptureImage(Camera c, Rect r)
    {
        RenderTexture rt = new RenderTexture((int)r.width, (int)r.height, 16);
        c.targetTexture = rt;
        c.Render();
        RenderTexture.active = rt;
        Texture2D img = new Texture2D((int)r.width, (int)r.height, TextureFormat.RGB24, false);
        img.ReadPixels(r, 0, 0);
        img.Apply();
        c.targetTexture = null;
        RenderTexture.active = null;
        Destroy(rt);
        return img;
    }

    /// <summary>
    /// Writes the texture as fileName.png under persistentDataPath and opens the share list with it.
    /// </summary>
    public void OnShareNative(Texture2D texture, string fileName)
    {
        string filePath = Application.persistentDataPath + "/" + fileName + ".png";
        System.IO.File.WriteAllBytes(filePath, texture.EncodeToPNG());
        ShareContent content = new ShareContent();
        content.SetShareType((int)ContentType.Image);
        content.SetImagePath(filePath);
        FindObjectOfType<ShareSDK>().ShowPlatformList(null, content, 100, 100);
    }

    public Color RandomColor1()
    {
        return new Color(UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f));
    }

    /// <summary>
    /// Destroys every child of this object; the object itself stays.
    /// </summary>
    public void DestroyObj()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Destroys the active children of this object; an inactive template child stays.
    /// </summary>
    public void DestroyObj1()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).gameObject.activeSelf)
            {
                Destroy(transform.GetChild(i).gameObject);
            }
        }
    }
}
