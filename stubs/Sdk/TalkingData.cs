// Stands in for the TalkingData game analytics SDK (TalkingDataGA, TDGAAccount, AccountType,
// TDGAMission): records calls, sends nothing.
using System.Collections.Generic;

public class TalkingDataGA
{
    /// <summary>Calls made, e.g. "OnStart:APPID:channel".</summary>
    public static List<string> Calls = new List<string>();

    public static void OnStart(string appId, string channelId)
    {
        Calls.Add("OnStart:" + appId + ":" + channelId);
    }

    public static string GetDeviceId()
    {
        return "stand-in-device-id";
    }

    /// <summary>Test-only (stand-in): clears the recorded calls.</summary>
    public static void Reset()
    {
        Calls.Clear();
    }
}

public enum AccountType
{
    ANONYMOUS = 0
}

public class TDGAAccount
{
    /// <summary>Calls made, e.g. "SetAccount:ID", "SetAccountType:ANONYMOUS", "SetLevel:5".</summary>
    public static List<string> Calls = new List<string>();

    public static TDGAAccount SetAccount(string accountId)
    {
        Calls.Add("SetAccount:" + accountId);
        return new TDGAAccount();
    }

    public void SetAccountType(AccountType type)
    {
        Calls.Add("SetAccountType:" + type);
    }

    public void SetLevel(int level)
    {
        Calls.Add("SetLevel:" + level);
    }

    /// <summary>Test-only (stand-in): clears the recorded calls.</summary>
    public static void Reset()
    {
        Calls.Clear();
    }
}

public class TDGAMission
{
    /// <summary>Calls made: "OnBegin:name", "OnCompleted:name", "OnFailed:name:cause".</summary>
    public static List<string> Calls = new List<string>();

    public static void OnBegin(string missionId)
    {
        Calls.Add("OnBegin:" + missionId);
    }

    public static void OnCompleted(string missionId)
    {
        Calls.Add("OnCompleted:" + missionId);
    }

    public static void OnFailed(string missionId, string cause)
    {
        Calls.Add("OnFailed:" + missionId + ":" + cause);
    }

    /// <summary>Test-only (stand-in): clears the recorded calls.</summary>
    public static void Reset()
    {
        Calls.Clear();
    }
}
