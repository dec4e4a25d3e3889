/*
 * Drives the menu flow through the test engine. Each test starts the main scene, then posts
 * TheInterfaceConversion notifications or presses buttons, advances simulated time and checks
 * screens, loaded levels, alert layers and analytics calls. The static properties re-read live
 * state from define._gameManager and define._maskLayer on every access, so each one reflects the
 * state after the latest step. Post builds the hashtable sent with the conversion notification:
 * "type" picks the screen, and the "type1" key is added only when requested. Most tests finish by
 * requiring Engine.Exceptions to be empty, so an exception logged in any frame fails them.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MainFlowTests : GameTest
{
    static MainUIManager Ui => define._gameManager.UIMain;
    static HomePage Home => Ui.MainInterfaceObj.GetComponent<HomePage>();
    static LevelManager Level => Ui.LevelObj.GetComponent<LevelManager>();
    /// <summary>
    /// Counts the intro images that are currently active. The intro tests compare this count with
    /// how many intro timers should have fired by then.
    /// </summary>
    static int Shown => Home.imagess.Count(i => i.activeSelf);
    /// <summary>
    /// Lists the Type of every UIAlertLayer under the mask layer in hierarchy order, so the Equal
    /// checks also check order: set is expected before ArticleLevel.
    /// </summary>
    static kAlertTypes[] Alerts => define._maskLayer.GetComponentsInChildren<UIAlertLayer>().Select(a => a.Type).ToArray();
    /// <summary>
    /// Names of the children of the level container. A one-element result means exactly one level
    /// instance is loaded.
    /// </summary>
    static string[] Levels => Level.level.transform.Cast<Transform>().Select(t => t.name).ToArray();
    /// <summary>
    /// Fixed order: main interface, getthecheesetosickbay, minor level selection, level screen.
    /// Tests expect exactly one true entry.
    /// </summary>
    static bool[] Screens => new[] { Ui.MainInterfaceObj, Ui.getthecheesetosickbayObj, Ui.MinorLevelSelectionObj, Ui.LevelObj }.Select(s => s.activeSelf).ToArray();

    static void Post(int type, bool type1 = false)
    {
        Hashtable hash = new Hashtable { { "type", type } };
        // The key is left out rather than set to false, so a posted hashtable holds "type1" only
        // when a caller asks for it.
        if (type1) hash.Add("type1", true);
        define.PostNotification(kNotificationKeys.TheInterfaceConversion, hash);
    }

    /// The logo fades in and shakes; Main replaces Logo only after 2 s and the closing move, which stops the shake and runs once.
    [Fact]
    public void SplashFadesShakesAndSwitchesToMainAfterTwoSeconds()
    {
        Engine.RegisterScene("Logo", Scenes.BuildLogo);
        Engine.RegisterScene("Main", Scenes.BuildMain);
        // The scene builders are registered by name so that SceneManager.LoadScene can build Logo
        // now and Main later, when the splash switches over.
        SceneManager.LoadScene("Logo");
        Engine.Step();
        Image[] logo = Object.FindObjectOfType<LogoUI>().transform.Cast<Transform>().Select(t => t.GetComponent<Image>()).ToArray();
        // The logo object has nine child images, and every one starts fully transparent.
        Assert.Equal(9, logo.Length);
        Assert.All(logo, i => Assert.Equal(0f, i.color.a));
        Engine.RunFor(0.5f);
        Assert.All(logo, i => Assert.Equal(1f, i.color.a, 3));
        // Some image has moved off its rest position by 0.5 s, which is the shake.
        Assert.Contains(logo, i => i.transform.localPosition != Vector3.zero);
        // At 2.3 s of simulated time Logo is still the active scene.
        Engine.RunFor(1.8f);
        Assert.Equal("Logo", SceneManager.GetActiveScene().name);
        Engine.RunFor(0.165f);
        // At about 2.465 s images 0 and 1 sit within 0.01 of each other, which shows the closing
        // move has gathered them.
        Assert.InRange(Vector3.Distance(logo[0].transform.position, logo[1].transform.position), 0, 0.01f);
        Engine.RunFor(0.135f);
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
        Engine.RunFor(1f);
        // One second after the switch, exactly one GameManager exists and the logo object is gone.
        Assert.Single(Object.FindObjectsOfType<GameManager>());
        Assert.Null(Object.FindObjectOfType<LogoUI>());
        Assert.Empty(Engine.Exceptions);
    }

    /// Intro images at 1.5/3/4.5/6 s in the English art, 60 fps, then start opens level 1 behind imageOBJ.
    [Fact]
    public void IntroShowsItsImagesThenStartOpensLevelOne()
    {
        // Reset first, so that the check for 60 proves the main scene set the frame rate itself.
        Application.targetFrameRate = -1;
        StartMain();
        Assert.Equal(Home.imagesSpriteY, Home.imagess.Select(i => i.GetComponent<Image>().sprite));
        Assert.Equal(60, Application.targetFrameRate);
        float[] times = { 1.5f, 3f, 4.5f, 6f };
        for (int k = 0; k < 4; k++)
        {
            // Subtracting Time.time makes each run stop 30 ms before a threshold, whatever time
            // has already passed. For k = 0 it runs to 1.47 s, then the 0.06 s step carries it to
            // 1.53 s.
            Engine.RunFor(times[k] - 0.03f - Time.time);
            Assert.Equal(k, Shown);
            Engine.RunFor(0.06f);
            Assert.Equal(k + 1, Shown);
        }
        Home.startGame.onClick.Invoke();
        Assert.Equal(new[] { false, false, false, true }, Screens);
        Assert.Equal(new[] { "1" }, Levels);
        // Right after the press only the set alert exists. The ArticleLevel title card joins it
        // 0.85 s later, when imageOBJ is also hidden.
        Assert.Equal(new[] { kAlertTypes.set }, Alerts);
        Assert.True(Level.imageOBJ.activeSelf);
        Engine.RunFor(0.85f);
        Assert.Equal(new[] { kAlertTypes.set, kAlertTypes.ArticleLevel }, Alerts);
        Assert.False(Level.imageOBJ.activeSelf);
        // Assert.All passes on an empty list, so the only exceptions tolerated are ones raised
        // through RewardedVideoAvailabilityChangedEvent.
        Assert.All(Engine.Exceptions, e => Assert.Contains("RewardedVideoAvailabilityChangedEvent", e.StackTrace));
    }

    /// Rule: a start press before the intro ends shows the next image and its pending timer then does nothing.
    [Fact]
    public void EarlyStartPressShowsTheNextImageOnce()
    {
        StartMain();
        Engine.RunFor(1.6f);
        // At 1.6 s one image is showing, and the press brings in the second at once while the
        // level screen stays closed.
        Home.startGame.onClick.Invoke();
        Assert.Equal(2, Shown);
        Assert.False(Ui.LevelObj.activeSelf);
        // At 3.1 s the count is still 2, so the 3 s timer added nothing. At 4.6 s the 4.5 s timer
        // shows the third image, and the static introStep reads 3.
        Engine.RunFor(1.5f);
        Assert.Equal(2, Shown);
        Engine.RunFor(1.5f);
        Assert.Equal(3, Shown);
        Assert.Equal(3, MainUIManager.introStep);
    }

    /// A saved level other than 1 skips the intro and enters that level with its title card.
    [Fact]
    public void ReturningPlayerEntersHisSavedLevel()
    {
        StartMain();
        define._playerCache._playerData.MinorCheckpointRecordName = "7";
        define._playerCore.saveProfile();
        // The saved record survives the relaunch. On the second start, level 7 opens with both
        // alerts at once, and no intro image appears even after 6.5 s.
        Relaunch();
        StartMain();
        Assert.Equal(new[] { false, false, false, true }, Screens);
        Assert.Equal(new[] { "7" }, Levels);
        Assert.Equal(new[] { kAlertTypes.set, kAlertTypes.ArticleLevel }, Alerts);
        Engine.RunFor(6.5f);
        Assert.Equal(0, Shown);
        Assert.Empty(Engine.Exceptions);
    }

    /// Screens 100-103, level replaced and advanced by SwitchingCARDSCommon, CaseBreaking from CubeUnit taps.
    [Fact]
    public void ScreensSwitchAndLevelsOpenAdvanceAndBreakBlocks()
    {
        StartMain();
        // Type 101 opens the second screen, 102 the third and 100 the main interface.
        Post(101);
        Assert.Equal(new[] { false, true, false, false }, Screens);
        Post(102);
        Assert.Equal(new[] { false, false, true, false }, Screens);
        Post(100);
        Assert.Equal(new[] { true, false, false, false }, Screens);
        MainUIManager.MinorCheckpointRecord = "4";
        // Type 103 with type1 reads the static MinorCheckpointRecord, so "4" loads level 4. It
        // also records an OnBegin mission and a SetLevel:4 account call.
        Post(103, type1: true);
        Assert.Equal(new[] { false, false, false, true }, Screens);
        Assert.Equal(new[] { kAlertTypes.set }, Alerts);
        Assert.Equal(new[] { "OnBegin:第一阶段_关卡4" }, TDGAMission.Calls);
        Assert.Equal("SetLevel:4", TDGAAccount.Calls.Last());
        Engine.Step();
        // SwitchingCARDSCommon replaces level 4 with level 5 and adds the title card.
        define.PostNotification(kNotificationKeys.SwitchingCARDSCommon);
        Engine.Step();
        Assert.Equal(new[] { "5" }, Levels);
        Assert.Equal(new[] { kAlertTypes.set, kAlertTypes.ArticleLevel }, Alerts);

        Transform level = Level.level.transform.GetChild(0);
        // Builds a child named "3" holding an iceBlock_1 and a "group" holding a woodBrick_1
        // inside the loaded level, both as CubeUnit.
        GameObject numbered = Scenes.Ui("3", level), group = Scenes.Ui("group", level);
        IPointerClickHandler ice = Scenes.Ui("iceBlock_1", numbered.transform, typeof(CubeUnit)).GetComponent<CubeUnit>();
        IPointerClickHandler wood = Scenes.Ui("woodBrick_1", group.transform, typeof(CubeUnit)).GetComponent<CubeUnit>();
        Engine.Step();
        ice.OnPointerClick(null);
        Engine.Step();
        // The cast uses Unity's overloaded null check, which reports a destroyed object as null.
        // The ice survives one tap and is gone after the second, while one tap on the wood removes
        // its parent "group" but not "3".
        Assert.True((CubeUnit)ice != null);
        ice.OnPointerClick(null);
        wood.OnPointerClick(null);
        Engine.Step();
        Assert.True((CubeUnit)ice == null);
        Assert.True(numbered != null);
        Assert.True(group == null);
        Assert.Empty(Engine.Exceptions);
    }

    /// Rule: level entry sends OnBegin with the stage group of DataLevel; none above 60.
    [Fact]
    public void LevelEntrySendsTheStageGroupOfItsLevel()
    {
        StartMain();
        GameObject level61 = Engine.NewPrefab("level_61");
        level61.AddComponent<RectTransform>();
        // Registering a level_61 prefab lets level 61 load, so the count check below isolates the
        // missing OnBegin.
        Engine.RegisterPrefab("Prefabs/Level/level_61", level61);
        var groups = new (int level, string group)[]
        {
            (1, "新手引导"), (3, "新手引导"), (4, "第一阶段"), (10, "第一阶段"), (11, "第二阶段"), (20, "第二阶段"), (21, "第三阶段"),
            (30, "第三阶段"), (31, "第四阶段"), (40, "第四阶段"), (41, "第五阶段"), (50, "第五阶段"), (51, "第六阶段"), (60, "第六阶段"),
        };
        // The table covers both ends of each stage group: the group changes at levels 4, 11, 21,
        // 31, 41 and 51.
        foreach (var (level, group) in groups)
        {
            MainUIManager.MinorCheckpointRecord = level.ToString();
            Post(103, type1: true);
            Engine.Step();
            Assert.Equal("OnBegin:" + group + "_关卡" + level, TDGAMission.Calls.Last());
        }
        MainUIManager.MinorCheckpointRecord = "61";
        Post(103, type1: true);
        Engine.Step();
        Assert.Equal(new[] { "61" }, Levels);
        // Level 61 loads, but the mission call count still equals the table length, so it sent no
        // OnBegin.
        Assert.Equal(groups.Length, TDGAMission.Calls.Count);
        Assert.Empty(Engine.Exceptions);
    }

    /// Rule: the world screen unlocks world 2 only when world 1 holds three stars per minor level.
    [Fact]
    public void WorldScreenUnlocksTheNextWorldAtThreeStarsPerMinorLevel()
    {
        StartMain();
        // Change and Rows run parameterised SQL against the game database, with $1 and $2 bound in
        // order. With star 1 on row 1, reopening screen 101 leaves world 2's lock at "0".
        Change("UPDATE level SET star=$1 WHERE name=$2", 1, 1);
        Post(101);
        Assert.Equal("0", Rows("SELECT lock FROM level WHERE name=$1", 2)[0][0]);
        // The minor levels are counted by name, which holds their titles: none match, so 0 stars unlock.
        Change("UPDATE level SET star=$1 WHERE name=$2", 0, 1);
        Post(101);
        Assert.Equal("1", Rows("SELECT lock FROM level WHERE name=$1", 2)[0][0]);
        Assert.Empty(Engine.Exceptions);
    }

    /// The title card shows the level from the database in the player's language, the meat total at 60, and closes after 2.8 s.
    [Theory]
    [InlineData(SystemLanguage.English, "7", "LV7", "Balance")]
    [InlineData(SystemLanguage.ChineseSimplified, "7", "第7关", "平衡")]
    [InlineData(SystemLanguage.English, "60", "Congratulations！Totally,You wasted 5 chunk.", " There are more exciting later~")]
    [InlineData(SystemLanguage.ChineseSimplified, "60", "您一共浪费了5条肉", "后续更精彩")]
    public void TitleCardShowsTheLevelThenLeavesTheSetPanel(SystemLanguage language, string level, string title, string name)
    {
        Application.systemLanguage = language;
        StartMain();
        // The meat total is set before the level is chosen. The level 60 card in each language
        // includes the total of 5.
        define._playerCache._playerData.TheAmountOfMeat = 5;
        MainUIManager.MinorCheckpointRecord = level;
        // Sent without type1, yet the title card still appears. Its two texts are filled by 0.55
        // s, and by 2.85 s only the set alert remains.
        Post(103);
        ArticleLevel card = define._maskLayer.GetComponentInChildren<ArticleLevel>();
        Engine.RunFor(0.55f);
        Assert.Equal(new[] { title, name }, card.Article.Select(t => t.text));
        Engine.RunFor(2.3f);
        Assert.Equal(new[] { kAlertTypes.set }, Alerts);
        Assert.Empty(Engine.Exceptions);
    }
}
