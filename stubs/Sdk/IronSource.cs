// Stands in for the IronSource Unity SDK (IronSource, IronSourceEvents, IronSourceAdUnits,
// IronSourcePlacement, IronSourceError): records calls; a rewarded video is never available and
// no ad event ever fires unless a test's own call sets or raises it.
using System;
using System.Collections.Generic;

public class IronSource
{
    static IronSource _agent;
    static bool _rewardedVideoAvailable;

    /// <summary>Calls made on the agent, e.g. "init:KEY:rewardedvideo", "showRewardedVideo".</summary>
    public static List<string> Calls = new List<string>();

    public static IronSource Agent
    {
        get
        {
            if (_agent == null)
            {
                _agent = new IronSource();
            }
            return _agent;
        }
    }

    public void init(string appKey, params string[] adUnits)
    {
        Calls.Add("init:" + appKey + ":" + string.Join(",", adUnits));
    }

    public bool isRewardedVideoAvailable()
    {
        return _rewardedVideoAvailable;
    }

    public void showRewardedVideo()
    {
        Calls.Add("showRewardedVideo");
    }

    /// <summary>Test-only (stand-in): sets what isRewardedVideoAvailable answers.</summary>
    public static void SetRewardedVideoAvailable(bool available)
    {
        _rewardedVideoAvailable = available;
    }

    /// <summary>Test-only (stand-in): no video available and no calls recorded.</summary>
    public static void Reset()
    {
        _rewardedVideoAvailable = false;
        Calls.Clear();
    }
}

public class IronSourceAdUnits
{
    public static string REWARDED_VIDEO { get { return "rewardedvideo"; } }
}

public class IronSourceEvents
{
    public static event Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent;
    public static event Action<IronSourceError> onRewardedVideoAdShowFailedEvent;

    /// <summary>Test-only (stand-in): fires onRewardedVideoAdRewardedEvent.</summary>
    public static void RaiseRewardedVideoAdRewarded(IronSourcePlacement placement)
    {
        if (onRewardedVideoAdRewardedEvent != null)
        {
            onRewardedVideoAdRewardedEvent(placement);
        }
    }

    /// <summary>Test-only (stand-in): fires onRewardedVideoAdShowFailedEvent.</summary>
    public static void RaiseRewardedVideoAdShowFailed(IronSourceError error)
    {
        if (onRewardedVideoAdShowFailedEvent != null)
        {
            onRewardedVideoAdShowFailedEvent(error);
        }
    }

    /// <summary>Test-only (stand-in): drops every subscriber.</summary>
    public static void Reset()
    {
        onRewardedVideoAdRewardedEvent = null;
        onRewardedVideoAdShowFailedEvent = null;
    }
}

public class IronSourcePlacement
{
    public IronSourcePlacement(string placementName, string rewardName, int rewardAmount)
    {
    }
}

public class IronSourceError
{
    public IronSourceError(int errorCode, string errorDescription)
    {
    }
}
