// Stands in for the Umeng analytics Unity SDK (Umeng.Analytics): records calls, sends nothing.
using System.Collections.Generic;

namespace Umeng
{
    public class Analytics
    {
        /// <summary>Calls made, e.g. "StartWithAppKeyAndChannelId:KEY:channel".</summary>
        public static List<string> Calls = new List<string>();

        public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
        {
            Calls.Add("StartWithAppKeyAndChannelId:" + appKey + ":" + channelId);
        }

        /// <summary>Test-only (stand-in): clears the recorded calls.</summary>
        public static void Reset()
        {
            Calls.Clear();
        }
    }
}
