/*
 * Bridges Unity to the current Android activity through UnityPlayer's static currentActivity. The
 * single instance is created on demand, kept across scene loads, and cleared when destroyed.
 * CreateAd stores a callback under the ad position name and passes the Java side this object's
 * name and "OnAdCallback", so the reply returns by message. Every Java call is wrapped in
 * try/catch and only logs errors. On failure, IsEnabledAd returns false.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Unity调用Android工具类
/// </summary>
public class LorbetraSdkUtil : MonoBehaviour
{
    /// <summary>
    /// The GameObject name and the name handed to Java must match, so the Java side can reach
    /// OnAdCallback.
    /// </summary>
    public const string CALLBACK_OBJ = "LorbetraSdkUtil";
    private static LorbetraSdkUtil instance;
    private Dictionary<string, Action<bool>> callbackMap = new Dictionary<string, Action<bool>>();

    /// <summary>
    /// 获取类实例
    /// </summary>
    public static LorbetraSdkUtil GetInstance()
    {
        if (instance == null)
        {
            // AddComponent runs Awake at once, and Awake sets instance, so the return below is not
            // null.
            new GameObject(CALLBACK_OBJ).AddComponent<LorbetraSdkUtil>();
        }
        return instance;
    }

    private void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        instance = this;
    }


    private void OnDestroy()
    {
        // Clearing the field lets the next GetInstance call build a fresh object.
        instance = null;
    }

    /// <summary>
    /// 广告的回调
    /// </summary>
    public void OnAdCallback(string positionAdResult)
    {
        // The message is expected as "position|result". A missing result defaults to "0", and only
        // "0" means success. For example, "skin_unlock" gives true and "skin_unlock|1" gives
        // false.
        string[] arr = positionAdResult.Split('|');
        string positionName = arr[0];
        string result = arr.Length > 1 ? arr[1] : "0";
        // Positions with no entry, or with a null callback, are ignored.
        if (callbackMap.ContainsKey(positionName) && callbackMap[positionName] != null)
        {
            callbackMap[positionName](result == "0");
        }
    }

    /// <summary>
    /// 加载广告
    /// </summary>
    public void CreateAd(string adPostionName, Action<bool> callback = null)
    {
        try
        {
            // A later call for the same position replaces the earlier callback, which may be null.
            callbackMap[adPostionName] = callback;
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                jo.Call("unityShowAd", adPostionName, CALLBACK_OBJ, "OnAdCallback");
            }
        }
        catch (Exception e)
        {
            Debug.LogError("Unity-ShowAD:" + e);
        }
    }

    /// <summary>
    /// 判断广告是否开启
    /// </summary>
    public bool IsEnabledAd(string adPostionName)
    {
        bool adEnabled = false;
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                adEnabled = jo.Call<bool>("unityIsEnabledAd", adPostionName);
            }
        }
        catch (Exception e)
        {
            Debug.LogError("Unity-IsEnabledAd:" + e);
        }
        return adEnabled;
    }


    /// <summary>
    /// 事件上报
    /// </summary>
    public void LogEvent(string key, string value = "")
    {
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                jo.Call("unityLogEvent", key, value);
            }
        }
        catch (Exception e)
        {
            Debug.LogError("Unity-LogEvent:" + e);
        }
    }

    /// <summary>
    /// 事件上报
    /// </summary>
    public void LogEvent(string key, Dictionary<string, string> dic)
    {
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                // The Java side supplies an empty map object. Each dictionary entry is put into it
                // before the map is sent with the event key.
                AndroidJavaObject javaMap = jo.Call<AndroidJavaObject>("unityLogEventMap");
                foreach (KeyValuePair<string, string> kv in dic)
                {
                    javaMap.Call("put", kv.Key, kv.Value);
                }
                jo.Call("unityLogEvent", key, javaMap);
            }
        }
        catch (Exception e)
        {
            Debug.LogError("Unity-LogEvent:" + e);
        }
    }

}
