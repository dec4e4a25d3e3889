// Stands in for the Branch deep-linking Unity SDK (Branch, BranchUniversalObject,
// BranchLinkProperties): records the session's start; no deep link ever arrives, so the session callback is never called.
using System.Collections.Generic;
using Newtonsoft.Json;

public class Branch
{
    public delegate void BranchCallbackWithBranchUniversalObject(BranchUniversalObject universalObject, BranchLinkProperties linkProperties, string error);

    /// <summary>Calls made: "initSession".</summary>
    public static List<string> Calls = new List<string>();

    public static void initSession(BranchCallbackWithBranchUniversalObject callback)
    {
        Calls.Add("initSession");
    }

    /// <summary>Test-only (stand-in): forgets the recorded calls.</summary>
    public static void Reset()
    {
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
