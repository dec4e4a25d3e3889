// Stands in for the Together TGSDK ad SDK (Together.TGSDK): records calls; an ad can never be
// shown unless a test's own call sets it.
using System.Collections.Generic;

namespace Together
{
    public class TGSDK
    {
        static bool _couldShowAd;

        /// <summary>Calls made, e.g. "CouldShowAd:SCENE", "ShowAd:SCENE".</summary>
        public static List<string> Calls = new List<string>();

        public static bool CouldShowAd(string sceneid)
        {
            Calls.Add("CouldShowAd:" + sceneid);
            return _couldShowAd;
        }

        public static void ShowAd(string sceneid)
        {
            Calls.Add("ShowAd:" + sceneid);
        }

        /// <summary>Test-only (stand-in): sets what CouldShowAd answers.</summary>
        public static void SetCouldShowAd(bool could)
        {
            _couldShowAd = could;
        }

        /// <summary>Test-only (stand-in): no ad and no calls recorded.</summary>
        public static void Reset()
        {
            _couldShowAd = false;
            Calls.Clear();
        }
    }
}
