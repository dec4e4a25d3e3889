/*
 * Starts the TalkingData and Umeng analytics SDKs in Awake for the store channel picked in the
 * inspector. In Start it registers an anonymous TalkingData account keyed by the device id.
 */
using UnityEngine;

public class TheirAlliesWay : MonoBehaviour
{
    public enum Channel
    {
        AppIOS,
        GooglePlay,
        TapTap,
        Apus
    }
    public Channel channel;
    /// <summary>
    /// The order must match the Channel enum, because the enum value indexes this array.
    /// </summary>
    string[] channelName = { "AppIOS", "GooglePlay", "TapTap","Apus"};
    string[] YmengID = { "YOUR_UMENG_APP_KEY_1", "YOUR_UMENG_APP_KEY_2" };
    string[] TalkDataID = { "YOUR_TALKINGDATA_APP_ID_1", "YOUR_TALKINGDATA_APP_ID_2" };

    public static TDGAAccount account;




    void Awake()
    {
        // Apus uses the second TalkingData id and every other channel uses the first; for Umeng,
        // only AppIOS uses the first key.
        TalkingDataGA.OnStart( channel == Channel.Apus ? TalkDataID[1] : TalkDataID[0], channelName[(int)channel]);
        Umeng.Analytics.StartWithAppKeyAndChannelId(channel == Channel.AppIOS ? YmengID[0] : YmengID[1], channelName[(int)channel]);
    }
    void Start()
    {
        account = TDGAAccount.SetAccount(TalkingDataGA.GetDeviceId());
        account.SetAccountType(AccountType.ANONYMOUS);
    }
    void Update()
    {
    }
}
