// Stands in for the Branch deep-linking Unity SDK (Branch, BranchUniversalObject,
// BranchLinkProperties): keeps the session callback; no deep link ever arrives unless a test's
// own call raises it.
using System.Collections.Generic;
using Newtonsoft.Json;

public class Branch
{
    public delegate void BranchCallbackWithBranchUniversalObject(BranchUniversalObject universalObject, BranchLinkProperties linkProperties, string error);

    static BranchCallbackWithBranchUniversalObject _sessionCallback;

    /// <summary>Calls made: "initSession".</summary>
    public static List<string> Calls = new List<string>();

    public static void initSession(BranchCallbackWithBranchUniversalObject callback)
    {
        _sessionCallback = callback;
        Calls.Add("initSession");
    }

    /// <summary>Test-only (stand-in): calls the callback given to initSession, if any.</summary>
    public static void RaiseInitSession(BranchUniversalObject universalObject, BranchLinkProperties linkProperties, string error)
    {
        if (_sessionCallback != null)
        {
            _sessionCallback(universalObject, linkProperties, error);
        }
    }

    /// <summary>Test-only (stand-in): forgets the callback and the recorded calls.</summary>
    public static void Reset()
    {
        _sessionCallback = null;
        Calls.Clear();
    }
}

public class BranchUniversalObject
{
    // Callers read no field of the object, so it holds none and its JSON is empty.
    public string ToJsonString()
    {
        return "{}";
    }
}

public class BranchLinkProperties
{
    public Dictionary<string, string> controlParams = new Dictionary<string, string>();

    public string ToJsonString()
    {
        Dictionary<string, object> data = new Dictionary<string, object>();
        data.Add("control_params", controlParams);
        return JsonConvert.SerializeObject(data);
    }
}
