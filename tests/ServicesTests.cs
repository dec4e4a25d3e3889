/*
 * Exercises the game's service layer through the GameTest harness: analytics start-up and level
 * tracking, the Android SDK bridge, screenshot and sharing, background music, profile persistence,
 * the JSON helpers and the database button. Each test starts the main scene or builds objects
 * directly, then advances frames with Engine.Step and Engine.RunFor. It checks the call logs the
 * service classes record (TalkingDataGA.Calls, Umeng.Analytics.Calls, TDGAAccount.Calls and
 * others) or the console output captured by Logged. Several tests end by requiring
 * Engine.Exceptions to be empty, so an exception raised in any frame fails them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ServicesTests : GameTest
{
    /// <summary>
    /// Swaps Console.Out for a StringWriter while the action runs and returns what was written. The
    /// finally puts the previous writer back even when the action throws, so a failing assertion
    /// cannot leave later output going into this buffer.
    /// </summary>
    static string Logged(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try { action(); } finally { Console.SetOut(console); }
        return log.ToString();
    }

    /// TalkingData and Umeng start with the channel's keys, an anonymous account, level and stage group on entry.
    [Fact]
    public void AnalyticsStartWithTheChannelAndFollowTheLevel()
    {
        StartMain();
        // A single OnStart entry with the first id shows that starting the main scene runs the
        // analytics start-up once, on the AppIOS channel.
        Assert.Equal(new[] { "OnStart:YOUR_TALKINGDATA_APP_ID_1:AppIOS" }, TalkingDataGA.Calls);
        Assert.Equal(new[] { "StartWithAppKeyAndChannelId:YOUR_UMENG_APP_KEY_1:AppIOS" }, Umeng.Analytics.Calls);
        // The account is set from the device id and typed as anonymous before any level is known.
        Assert.Equal(new[] { "SetAccount:stand-in-device-id", "SetAccountType:ANONYMOUS" }, TDGAAccount.Calls);
        // The record is set before the notification is posted because the handler reads it to
        // build the level label: "12" here gives SetLevel:12 and a mission name ending in 12.
        MainUIManager.MinorCheckpointRecord = "12";
        define.PostNotification(kNotificationKeys.TheInterfaceConversion, new Hashtable { { "type", 103 }, { "type1", true } });
        Assert.Equal("SetLevel:12", TDGAAccount.Calls.Last());
        Assert.Equal(new[] { "OnBegin:第二阶段_关卡12" }, TDGAMission.Calls);
        Assert.Empty(Engine.Exceptions);
    }

    /// Rule: only Apus takes the second TalkingData id; every channel but AppIOS takes the second Umeng key.
    [Fact]
    public void OtherChannelsPickTheirKeys()
    {
        // Each channel gets a fresh object that is kept inactive while its channel field is set,
        // so Awake and OnEnable, which run on activation, see the chosen channel rather than the
        // default.
        foreach (TheirAlliesWay.Channel channel in new[] { TheirAlliesWay.Channel.GooglePlay, TheirAlliesWay.Channel.Apus })
        {
            GameObject go = new GameObject("TheirAlliesWay");
            go.SetActive(false);
            go.AddComponent<TheirAlliesWay>().channel = channel;
            go.SetActive(true);
        }
        // The calls come in creation order: GooglePlay keeps the first TalkingData id, Apus takes
        // the second, and both take the second Umeng key.
        Assert.Equal(new[] { "OnStart:YOUR_TALKINGDATA_APP_ID_1:GooglePlay", "OnStart:YOUR_TALKINGDATA_APP_ID_2:Apus" }, TalkingDataGA.Calls);
        Assert.Equal(new[] { "StartWithAppKeyAndChannelId:YOUR_UMENG_APP_KEY_2:GooglePlay", "StartWithAppKeyAndChannelId:YOUR_UMENG_APP_KEY_2:Apus" }, Umeng.Analytics.Calls);
    }

    /// One kept receiver; "pos|result" callbacks routed; off Android calls log errors and ads read as disabled.
    [Fact]
    public void AndroidBridgeKeepsOneReceiverAndRoutesAdResults()
    {
        // GetInstance creates the receiver on first use, on a GameObject named after the class so
        // that SendMessage callbacks can reach it.
        LorbetraSdkUtil sdk = LorbetraSdkUtil.GetInstance();
        Assert.Equal("LorbetraSdkUtil", sdk.gameObject.name);
        // Loading a scene after the instance exists checks that the receiver survives the load and
        // that no second one appears.
        Engine.RegisterScene("Main", Scenes.BuildMain);
        SceneManager.LoadScene("Main");
        Engine.Step();
        Assert.Same(sdk, LorbetraSdkUtil.GetInstance());
        Assert.Single(UnityEngine.Object.FindObjectsOfType<LorbetraSdkUtil>());
        List<string> results = new List<string>();
        bool enabled = true;
        // Off Android each bridge call writes an "Error: " console line. The text before its first
        // colon names the native method, so the four calls can be matched in order.
        string log = Logged(() =>
        {
            sdk.CreateAd("reward", ok => results.Add("reward " + ok));
            enabled = sdk.IsEnabledAd("reward");
            sdk.LogEvent("level", "3");
            sdk.LogEvent("level", new Dictionary<string, string> { { "id", "3" } });
        });
        // IsEnabledAd reports false when the platform call cannot run.
        Assert.False(enabled);
        Assert.Equal(new[] { "Unity-ShowAD", "Unity-IsEnabledAd", "Unity-LogEvent", "Unity-LogEvent" },
            log.Split('\n').Where(l => l.StartsWith("Error: ")).Select(l => l.Substring(7).Split(':')[0]));
        // The callback is looked up by the part before "|". "0" maps to true, "1" to false, and a
        // message with no result counts as true. "other" matches no registered position, so it
        // adds nothing. The reward callback fires three times, so it stays registered after use.
        foreach (string message in new[] { "reward|0", "reward|1", "reward", "other|0" }) sdk.gameObject.SendMessage("OnAdCallback", message);
        Assert.Equal(new[] { "reward True", "reward False", "reward True" }, results);
    }

    /// The screenshot hides UI and mask for 0.8 s; the path alert shows and copies its path; Capture writes a PNG and opens the share list.
    [Fact]
    public void ScreenshotHidesTheUiThenPathIsCopiedAndSharingWritesThePng()
    {
        GameManager gm = StartMain();
        // ScreenShoot hides the main UI and the mask layer at once and leaves the camera's target
        // texture unset.
        gm.UIMain.ScreenShoot();
        Assert.False(gm.MainUI.activeSelf);
        Assert.False(define._maskLayer.gameObject.activeSelf);
        Assert.Null(gm.mainCamera.targetTexture);
        // At 0.75 s the UI is still hidden and at 0.85 s it is back, which brackets the 0.8 s
        // delay.
        Engine.RunFor(0.75f);
        Assert.False(gm.MainUI.activeSelf);
        Engine.RunFor(0.1f);
        Assert.True(gm.MainUI.activeSelf);
        Assert.True(define._maskLayer.gameObject.activeSelf);

        GameObject prefab = Scenes.Alert<ScreenShotAlert>(kAlertTypes.ScreenShot);
        // Two alerts are made from the prefab, one with a path and one without, and Engine.Step
        // lets both read their Param.
        ScreenShotAlert[] alerts = new[] { "/shots/a.png", "" }.Select(path =>
        {
            ScreenShotAlert alert = UnityEngine.Object.Instantiate(prefab, define._maskLayer.transform).GetComponent<ScreenShotAlert>();
            alert.Param = new Hashtable { { "text", path } };
            return alert;
        }).ToArray();
        Engine.Step();
        Assert.Equal("/shots/a.png", alerts[0].pathText.text);
        alerts[0].FunctionCopy();
        // After the second alert's copy, the clipboard still holds the first alert's path.
        alerts[1].FunctionCopy();
        Assert.Equal("/shots/a.png", GUIUtility.systemCopyBuffer);

        UnityEngine.Object.FindObjectOfType<ShareDemo>().Capture(new Texture2D(8, 8));
        // The expected file name joins persistentDataPath, define.random and ".png", so Capture
        // must name its output from define.random.
        string file = Application.persistentDataPath + "/" + define.random + ".png";
        // Only the file's first four bytes are compared, against the expected image header.
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes(file).Take(4));
        Assert.Equal(new[] { "ShowPlatformList:" + file }, cn.sharesdk.unity3d.ShareSDK.Calls);
        // Exceptions are tolerated here only when their stack trace passes through the
        // rewarded-video availability event. Any other exception fails the test.
        Assert.All(Engine.Exceptions, e => Assert.Contains("RewardedVideoAvailabilityChangedEvent", e.StackTrace));
    }

    /// One kept player per MusicID across scene loads, clip change, pause/play, 1 s fades killed by a clip change.
    [Fact]
    public void MusicKeepsOnePlayerPerMusicIdAndFades()
    {
        // The "Other" scene builds the main scene and then gives its new music player MusicID 1,
        // so the test can load a player whose id differs from the kept one.
        Engine.RegisterScene("Main", Scenes.BuildMain);
        Engine.RegisterScene("Other", () =>
        {
            Scenes.BuildMain();
            UnityEngine.Object.FindObjectsOfType<musicManager>().Single(m => m != musicManager.Instance).MusicID = 1;
        });
        StartMain();
        musicManager first = musicManager.Instance;
        // Reloading a scene with the same MusicID keeps the first player, which is still playing
        // music_0, and removes the newcomer.
        SceneManager.LoadScene("Main");
        Engine.RunFor(0.05f);
        Assert.Same(first, musicManager.Instance);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<musicManager>());
        Assert.Equal(("music_0", true), (first.GetComponent<AudioSource>().clip.name, first.GetComponent<AudioSource>().isPlaying));
        // A different MusicID reverses this: the kept player is destroyed (Unity's == null is true
        // for it), and the new player's id is copied into the game manager.
        SceneManager.LoadScene("Other");
        Engine.RunFor(0.05f);
        musicManager music = musicManager.Instance;
        Assert.True(first == null);
        Assert.Equal((1, 1), (music.MusicID, define._gameManager.MusicID));
        Assert.Single(UnityEngine.Object.FindObjectsOfType<musicManager>());

        AudioSource source = music.GetComponent<AudioSource>();
        // changeMusic swaps the clip, starts playback and writes the id back to the game manager.
        music.changeMusic(0);
        Assert.Equal(("music_0", true, 0), (source.clip.name, source.isPlaying, define._gameManager.MusicID));
        music.stopMusic();
        Assert.False(source.isPlaying);
        music.playMusic();
        Assert.True(source.isPlaying);
        // slowStop fades the volume from 1 to 0 over about 1 s: at 0.5 s it is somewhere in
        // between, and at 1.05 s it is exactly 0.
        music.slowStop();
        Engine.RunFor(0.5f);
        Assert.InRange(source.volume, 0.01f, 0.99f);
        Engine.RunFor(0.55f);
        Assert.Equal(0f, source.volume);
        music.slowPlay();
        Engine.RunFor(1.05f);
        Assert.Equal(1f, source.volume);
        // A fade is left half done, then a clip change is made. 0.6 s later the volume is 1, so
        // the change stopped the fade instead of letting it reach 0.
        music.slowStop();
        Engine.RunFor(0.5f);
        music.changeMusic(1);
        Engine.RunFor(0.6f);
        Assert.Equal(("music_1", 1f), (source.clip.name, source.volume));
        Assert.Empty(Engine.Exceptions);
    }

    /// The profile saved in one run is restored in the next.
    [Fact]
    public void ProfileSurvivesARestart()
    {
        StartMain();
        // The cached profile is edited directly and then saved. Engine.Reset drops all in-memory
        // state, so these values can reach the second run only through the saved profile.
        SaveDataPlayer data = define._playerCache._playerData;
        data.TheAmountOfMeat = 12;
        data.isMusic = false;
        data.Checkgold = 300;
        data.PersonDataNumber = "2";
        define._playerCore.saveProfile();
        Engine.Reset();
        StartMain();
        SaveDataPlayer back = define._playerCache._playerData;
        // NotSame proves that the second run loaded a new object rather than keeping the old one.
        Assert.NotSame(data, back);
        Assert.Equal((12, false, 300, "2"), (back.TheAmountOfMeat, back.isMusic, back.Checkgold, back.PersonDataNumber));
        Assert.Empty(Engine.Exceptions);
    }

    /// The JSON helpers convert, give null or throw as their comments say.
    [Fact]
    public void JsonHelpersConvertAsTheirCommentsSay()
    {
        // Numbers become strings: 3 comes back as "3".
        Assert.Equal(new Dictionary<string, string> { { "n", "3" }, { "s", "x" } }, "{\"n\":3,\"s\":\"x\"}".dictionaryFromJson());
        Assert.Equal("1", "{\"a\":{\"b\":1}}".dictWithDictFormJson()["a"]["b"]);
        // Keys are parsed as ints, so "2" maps to index 2 and a non-numeric key such as "x" throws
        // FormatException.
        Assert.Equal(5, "{\"2\":5}".dictionaryFromJsonInt()[2]);
        Assert.Throws<FormatException>(() => "{\"x\":5}".dictionaryFromJsonInt());
        Assert.Equal(new List<string> { "1", "a" }, "[1,\"a\"]".ListSetFormJson());
        // With an object instead of an array, ListSetFormJson throws, arrayListFromJson returns
        // null and listFromJson throws InvalidCastException.
        Assert.Throws<NullReferenceException>(() => "{}".ListSetFormJson());
        Assert.Null("{}".arrayListFromJson());
        Assert.Throws<InvalidCastException>(() => "{}".listFromJson());
    }

    /// The OnGUI button inserts a row into test and logs "haole".
    [Fact]
    public void DatabaseButtonInsertsIntoTestAndLogs()
    {
        StartMain();
        string log = Logged(() =>
        {
            // pressedButton makes the "testDB" button report a press on the next OnGUI pass.
            // Running 0.1 s ensures at least one pass happens.
            GUILayout.pressedButton = "testDB";
            Engine.RunFor(0.1f);
        });
        Assert.Equal(new[] { "haole" }, log.Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.Trim()));
        // Assert.Single requires exactly one row in test, with id 1 and name 2.
        Assert.Equal(new[] { "1", "2" }, Assert.Single(Rows("SELECT id, name FROM test")));
        Assert.Empty(Engine.Exceptions);
    }
}
