/*
 * Exercises the level-select, world-select and in-level panels by starting the main game, invoking
 * their buttons and engine steps, then checking which alerts are open, which level sits under the
 * level root, what was saved and which mission calls were recorded. Small static helpers turn the
 * UI tree into comparable values: `Labels` joins the texts of active list items and `Page` builds
 * the expected range string. Each test begins with `StartMain`, and most end by asserting that the
 * engine recorded no exceptions.
 */
using System.Collections;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SelectionTests : GameTest
{
    /// <summary>
    /// Sends the interface-change notification with a hashtable that always carries "type" and
    /// carries "type1" = true only when asked, so a listener can tell the two forms apart by the
    /// key's presence.
    /// </summary>
    static void Post(int type, bool type1 = false)
    {
        Hashtable hash = new Hashtable { { "type", type } };
        if (type1) hash.Add("type1", true);
        define.PostNotification(kNotificationKeys.TheInterfaceConversion, hash);
    }

    /// <summary>
    /// True when any alert layer under the mask layer has the given type; this works as an "is
    /// open" check because the tests expect closed alerts to be gone from that tree.
    /// </summary>
    static bool Open(kAlertTypes type) => define._maskLayer.GetComponentsInChildren<UIAlertLayer>().Any(a => a.Type == type);

    static Transform LevelRoot() => define._gameManager.UIMain.LevelObj.GetComponent<LevelManager>().level.transform;

    /// <summary>
    /// Only active children are kept, so hidden template or pooled entries never appear in labels
    /// or indexes.
    /// </summary>
    static Transform[] Items(GameObject parent) => Enumerable.Range(0, parent.transform.childCount).Select(parent.transform.GetChild).Where(t => t.gameObject.activeSelf).ToArray();

    static string Labels(GameObject parent) => string.Join(",", Items(parent).Select(t => t.Find("Text").GetComponent<Text>().text));

    /// <summary>
    /// Inclusive range joined with commas, e.g. Page(1, 3) gives "1,2,3" and Page(21, 40) gives
    /// twenty numbers starting at 21.
    /// </summary>
    static string Page(int from, int to) => string.Join(",", Enumerable.Range(from, to - from + 1));

    /// <summary>
    /// Reads the saved profile from disk on each call, so the assertions see what was written, not
    /// a cached object.
    /// </summary>
    Hashtable Profile() => File.ReadAllText(Path.Combine(SaveFolder, "profile.json")).hashtableFromJson();

    /// <summary>The older panel slides out and back, restarts, advances a level and opens level select.</summary>
    [Fact]
    public void SetWaySlidesRestartsAdvancesAndOpensLevelSelect()
    {
        StartMain();
        Post(103);
        Engine.Step();
        // The panel is built by hand, and its two anchor positions are placed 600 units apart so
        // that a completed slide can be checked with exact position equality.
        setWay set = Scenes.Wire(Scenes.Ui("setWay", define._maskLayer.transform).AddComponent<setWay>(), 2);
        set.Pos[0].transform.position = new Vector3(-300, 0, 0);
        set.Pos[1].transform.position = new Vector3(300, 0, 0);
        // Starting at the second anchor is the state in which the back-slide button is expected to
        // be hidden.
        set.Flexible.transform.position = set.Pos[1].transform.position;
        Engine.Step();
        Assert.False(set.Flexible_Button.gameObject.activeSelf);

        set.FlexibleButton.onClick.Invoke();
        // The waits of 1.1 seconds assume each slide finishes within that time; the equality
        // checks fail on any position in between.
        Engine.RunFor(1.1f);
        Assert.True(set.Flexible.transform.position == set.Pos[0].transform.position && set.UI_obj[0].transform.position == set.Pos[0].transform.position);
        Assert.True(set.Flexible_Button.gameObject.activeSelf);
        set.Flexible_Button.onClick.Invoke();
        Engine.RunFor(1.1f);
        Assert.True(set.Flexible.transform.position == set.Pos[1].transform.position && set.UI_obj[1].transform.position == set.Pos[1].transform.position);
        Assert.False(set.Flexible_Button.gameObject.activeSelf);

        set.SelectLevel.onClick.Invoke();
        Engine.Step();
        Assert.True(Open(kAlertTypes.ChooseLevels));

        Transform before = LevelRoot().GetChild(0);
        set.Restart.onClick.Invoke();
        Engine.Step();
        // Unity's overloaded == reports a destroyed object as null, so this proves the old level
        // object was destroyed by the restart.
        Assert.True(before == null);
        Assert.Equal("1", LevelRoot().GetChild(0).name);
        Assert.False(Open(kAlertTypes.ChooseLevels));

        set.TheNextLevel.onClick.Invoke();
        Engine.Step();
        Assert.Equal("2", LevelRoot().GetChild(0).name);
        Assert.Equal("OnBegin:新手引导_关卡2", TDGAMission.Calls.Last());
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>20 levels a page in their lock looks, paging both ways stopping at the level count, back reloads, testWay opens only unlocked numbers.</summary>
    [Fact]
    public void LevelSelectPagesLevelsInTheirLooksAndOpensOnlyUnlockedOnes()
    {
        StartMain();
        // Three lock values are written to the first three levels before the list is built, and
        // the sprite and marker checks below expect the first four entries to look different based
        // on that data.
        Change("UPDATE minorlevel SET lock=$1 WHERE level=$2", 2, 1);
        Change("UPDATE minorlevel SET lock=$1 WHERE level=$2", 3, 2);
        Change("UPDATE minorlevel SET lock=$1 WHERE level=$2", 1, 3);
        define._maskLayer.ShowOnlyAlert(kAlertTypes.ChooseLevels);
        Engine.Step();
        ChooseLevels choose = Alert<ChooseLevels>();
        Assert.Equal(Page(1, 20), Labels(choose.pos));
        Transform[] items = Items(choose.pos);
        Assert.Equal(new[] { "000014", "000014", "000014", "000015" }, items.Take(4).Select(t => t.GetComponent<Image>().sprite.name));
        Assert.Equal(new[] { true, false, false, false }, items.Take(4).Select(t => t.Find("Image").gameObject.activeSelf));

        // The previous-page button moves forward here: 1–20 goes to 21–40, then 41–60, and a third
        // press stays on 41–60 because the list stops there.
        foreach (string page in new[] { Page(21, 40), Page(41, 60), Page(41, 60) })
        {
            choose.previousPage.onClick.Invoke();
            Engine.Step();
            Assert.Equal(page, Labels(choose.pos));
        }
        // The page-down button walks back the same way and stays on 1–20 at the start.
        foreach (string page in new[] { Page(21, 40), Page(1, 20), Page(1, 20) })
        {
            choose.pageDown.onClick.Invoke();
            Engine.Step();
            Assert.Equal(page, Labels(choose.pos));
        }

        Text other = Scenes.Ui("other", choose.transform, typeof(Text)).GetComponent<Text>();
        other.text = "LV";
        // The fourth entry is pressed and way1 is then handed an unrelated text; the test expects
        // the alert to stay open and no level to load.
        Press(Items(choose.pos)[3]);
        choose.GetComponent<testWay>().way1(other);
        Engine.Step();
        Assert.True(Open(kAlertTypes.ChooseLevels));
        Assert.Equal(0, LevelRoot().childCount);

        // Back closes the alert and reloads level 1 under the level root.
        choose.goBack.onClick.Invoke();
        Engine.Step();
        Assert.False(Open(kAlertTypes.ChooseLevels));
        Assert.Equal("1", LevelRoot().GetChild(0).name);

        define._maskLayer.ShowOnlyAlert(kAlertTypes.ChooseLevels);
        Engine.Step();
        // Pressing the second entry records "2" as the current level, loads it, swaps the
        // level-select alert for the article alert, and nothing else is asserted.
        Press(Items(Alert<ChooseLevels>().pos)[1]);
        Engine.Step();
        Assert.Equal("2", MainUIManager.MinorCheckpointRecord);
        Assert.Equal("2", LevelRoot().GetChild(0).name);
        Assert.False(Open(kAlertTypes.ChooseLevels));
        Assert.True(Open(kAlertTypes.ArticleLevel));
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>The Christmas button lists the world's ten levels (locked ones numberless and not clickable, marker on the current one); the animator pauses and resumes; way2 and rope contact reload the level.</summary>
    [Fact]
    public void ChristmasWorldListsItsLevelsPausesAndReloadsOnRopeContact()
    {
        GameManager gm = StartMain();
        Change("UPDATE minorlevel SET lock=$1 WHERE level=$2", 2, 62);
        Post(101);
        Engine.Step();
        // These records are set after the notification and before the button press, so the list is
        // built from them.
        MainUIManager.LargeCheckpointRecord = "-1";
        MainUIManager.MinorCheckpointRecord_1 = "1";
        gm.UIMain.getthecheesetosickbayObj.transform.Find("Christmas").GetComponent<Button>().onClick.Invoke();
        Engine.Step();
        ChooseLevels1 choose = Alert<ChooseLevels1>();
        Transform[] items = Items(choose.pos1);
        Assert.Equal(Page(1, 10), string.Join(",", items.Select(t => t.Find("Text").GetComponent<Text>().text)));
        // Of the ten entries, only the first shows the "Image (2)" marker.
        Assert.Equal(new[] { true, false, false, false, false, false, false, false, false, false }, items.Select(t => t.Find("Image (2)").gameObject.activeSelf));
        Assert.True(items[1].Find("Image").gameObject.activeSelf);
        Assert.True(items.Take(2).All(t => t.Find("Text").gameObject.activeSelf && t.GetComponent<Button>().enabled));
        // Every entry from the third onward is expected to hide its number, show the "Image (1)"
        // overlay, disable its button and use the locked sprite.
        Assert.True(items.Skip(2).All(t => !t.Find("Text").gameObject.activeSelf && t.Find("Image (1)").gameObject.activeSelf && !t.GetComponent<Button>().enabled && t.GetComponent<Image>().sprite.name == "000015"));
        choose.goBack.onClick.Invoke();
        Engine.Step();
        Assert.False(Open(kAlertTypes.ChooseLevels1));

        MainUIManager.LargeCheckpointRecord = "1";
        Post(103);
        Engine.Step();
        Christmas scene = Scenes.Ui("Christmas", LevelRoot().GetChild(0), typeof(Animator), typeof(Christmas)).GetComponent<Christmas>();
        // way sets the animator speed to 0, way1 sets it back to 1, and way2 replaces the level,
        // which destroys this component and opens the article alert.
        scene.way();
        Assert.Equal(0f, scene.GetComponent<Animator>().speed);
        scene.way1();
        Assert.Equal(1f, scene.GetComponent<Animator>().speed);
        scene.way2();
        Engine.Step();
        Assert.True(scene == null);
        Assert.True(Open(kAlertTypes.ArticleLevel));

        Transform level = LevelRoot().GetChild(0);
        Transform rope = Scenes.Ui("rope", level).transform;
        // A six-segment rope is built with each segment tagged "Level", with an inactive light
        // nested under the last segment so the test can see it switched on.
        for (int i = 0; i < 6; i++) Scenes.Ui("segment" + i, rope, typeof(Rigidbody2D), typeof(BoxCollider2D)).tag = "Level";
        GameObject light = Scenes.Ui("light", Scenes.Ui("holder", rope.GetChild(5)).transform);
        light.SetActive(false);
        GameObject goal = Scenes.Ui("goal", level, typeof(BoxCollider2D), typeof(ChristmasWay));
        Engine.Step();
        // Two segments touch the goal trigger, and the mission call count is taken only after that
        // so that just the reload's call is counted.
        goal.SendMessage("OnTriggerEnter2D", rope.GetChild(2).GetComponent<Collider2D>());
        goal.SendMessage("OnTriggerEnter2D", rope.GetChild(3).GetComponent<Collider2D>());
        int calls = TDGAMission.Calls.Count;
        Assert.True(rope.GetComponentsInChildren<Rigidbody2D>().All(r => r.constraints == RigidbodyConstraints2D.FreezePosition));
        Assert.True(light.activeSelf);
        // The level still exists after 1.9 seconds but is gone after 2.1, so the delayed reload
        // falls in that window and adds exactly one mission call.
        Engine.RunFor(1.9f);
        Assert.False(level == null);
        Engine.RunFor(0.2f);
        Assert.True(level == null && TDGAMission.Calls.Count == calls + 1);
        Assert.Equal("1", LevelRoot().GetChild(0).name);
        Assert.False(Open(kAlertTypes.ArticleLevel));
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>Labels follow the language, and the second world opens only past the saved threshold.</summary>
    [Theory]
    [InlineData(SystemLanguage.English, 1)]
    [InlineData(SystemLanguage.ChineseSimplified, 2)]
    public void WorldSelectShowsLanguageAndSecondWorldLock(SystemLanguage language, int threshold)
    {
        Application.systemLanguage = language;
        GameManager gm = StartMain();
        define._playerCache._playerData.SelectLargeCheckpointBool = threshold;
        Post(101);
        Engine.Step();
        SelectLargeCheckpoint select = gm.UIMain.getthecheesetosickbayObj.GetComponent<SelectLargeCheckpoint>();
        // English with threshold 1 shows the first two labels and locks world two, while
        // Simplified Chinese with threshold 2 shows the last two labels and unlocks it.
        bool chinese = language == SystemLanguage.ChineseSimplified, open = threshold > 1;
        Assert.Equal(new[] { !chinese, !chinese, chinese, chinese }, select._text.Select(t => t.gameObject.activeSelf));
        Transform world2 = select.Drage.transform.Find("Conent").GetChild(1);
        Assert.Equal(open, world2.GetComponent<Button>().enabled);
        Assert.Equal(!open, world2.Find("Image").gameObject.activeSelf);
        // A locked world's picture is dimmed to a red channel of 0.5, and an unlocked one keeps 1.
        Assert.Equal(open ? 1f : .5f, world2.Find("Picture").GetComponent<Image>().color.r);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>Music and sound toggles saved and applied, arrows page the worlds, a world opens level select, back enters the level, shop and handbook open.</summary>
    [Fact]
    public void WorldSelectTogglesPagesAndOpensScreens()
    {
        GameManager gm = StartMain();
        Post(101);
        Engine.Step();
        SelectLargeCheckpoint select = gm.UIMain.getthecheesetosickbayObj.GetComponent<SelectLargeCheckpoint>();
        Image music = select.Music.transform.GetChild(0).GetComponent<Image>();
        Image sound = select.SoundEffect.transform.GetChild(0).GetComponent<Image>();
        select.Music.onClick.Invoke();
        // The first music click dims its icon to 0.7, saves isMusic as false and sets the mixer to
        // -100, and the second click restores 1, true and 0.
        Assert.Equal(.7f, music.color.r);
        Assert.Equal(false, Profile()["isMusic"]);
        Assert.True(gm.BGMMusic.GetFloat("VolumeMaster", out float volume) && volume == -100f);
        select.Music.onClick.Invoke();
        Assert.Equal(1f, music.color.r);
        Assert.Equal(true, Profile()["isMusic"]);
        Assert.True(gm.BGMMusic.GetFloat("VolumeMaster", out volume) && volume == 0f);
        select.SoundEffect.onClick.Invoke();
        Assert.Equal(.7f, sound.color.r);
        Assert.Equal(false, Profile()["isSoundEffect"]);
        // The sound-effect toggle writes to the BGMMixer mixer's VolumeMaster, not to BGMMusic.
        Assert.True(gm.BGMMixer.GetFloat("VolumeMaster", out volume) && volume == -100f);

        Transform conent = select.Drage.transform.Find("Conent");
        // Each arrow click gets 0.5 seconds of engine time: right moves the content to -1080, a
        // second right stays at -1080, and left returns it to 0.
        foreach ((Button arrow, float x) in new[] { (select.TheRightButton, -1080f), (select.TheRightButton, -1080f), (select.TheLeftButton, 0f) })
        {
            arrow.onClick.Invoke();
            Engine.RunFor(0.5f);
            Assert.Equal(x, conent.localPosition.x);
        }

        conent.GetChild(0).GetComponent<Button>().onClick.Invoke();
        Engine.Step();
        Assert.True(Open(kAlertTypes.ChooseLevels));
        // Opening a world from the list sets the fake world record to "1" along with opening level
        // select.
        Assert.Equal("1", MainUIManager.LargeCheckpointRecordFake);

        select.GoBack.onClick.Invoke();
        Engine.Step();
        Assert.False(Open(kAlertTypes.ChooseLevels));
        Assert.Equal("1", LevelRoot().GetChild(0).name);
        Assert.Empty(Engine.Exceptions);

        // No engine step runs between these clicks, so both alerts are expected to open right away
        // and to be open together.
        select.Set.onClick.Invoke();
        select.IllustratedHandbook.onClick.Invoke();
        Assert.True(Open(kAlertTypes.IntegratedPeripherals) && Open(kAlertTypes.IllustratedHandbook));
    }
}
