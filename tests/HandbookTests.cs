/*
 * Drives the collectible handbook through the calls the game itself makes, then checks the effects
 * in the illustratedHandbook table, the gold in the player cache and profile, and the popups on
 * screen. Each test starts Main and sets entry states. It does this either straight in the
 * database or by firing a level script's trigger, then reads rows back through Rows. Popups are
 * found by type after an Engine.Step, because their Start code only runs on the next frame. In
 * these tests state "0" reads as locked, "1" as unlocked by an ad and "2" as found in a level.
 * Each first find pays 10 gold.
 */
using System.Collections;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HandbookTests : GameTest
{
    /// <summary>
    /// Shows one alert alone on the mask layer and steps one frame, so the alert's Start has filled
    /// the view before the test reads it.
    /// </summary>
    static T Open<T>(kAlertTypes type, Hashtable param = null) where T : UIAlertLayer
    {
        define._maskLayer.ShowOnlyAlert(type, param);
        Engine.Step();
        return Shown<T>();
    }

    /// <summary>
    /// Searches the whole scene rather than the mask layer, so it finds a popup whatever its
    /// parent; null when none is live.
    /// </summary>
    static T Shown<T>() where T : Object => Object.FindObjectOfType<T>();

    /// <summary>
    /// Child names such as "0", "2", "3_", "4_", "3_1" and "4_1" are taken as the entry cells and
    /// the detail panel hold them.
    /// </summary>
    static GameObject Item(Component root, string name) => root.transform.Find(name).gameObject;

    /// <summary>
    /// Each page under Pos keeps its grid as its first child. In these tests children 1 to 4 of
    /// page 0 are the starter cell, then entries 0, 1 and 2, as the detail texts below show.
    /// </summary>
    static Transform Grid(IllustratedHandbook book, int page) => book.Pos.transform.GetChild(page).GetChild(0);

    /// <summary>
    /// Returns the state as text, so it is compared with "0", "1" or "2"; [0][0] fails the test if
    /// no row has that id.
    /// </summary>
    static string State(int id) => Rows("SELECT state FROM illustratedHandbook WHERE id=$1", id)[0][0];

    /// <summary>
    /// Builds the shape the level triggers receive: a child collider tagged Level under a parent.
    /// The parent is handed out so a test can check that it gets hidden.
    /// </summary>
    static Collider2D RopePiece(out GameObject rope)
    {
        rope = new GameObject("rope");
        GameObject piece = new GameObject("piece", typeof(BoxCollider2D)) { tag = "Level" };
        piece.transform.SetParent(rope.transform, false);
        return piece.GetComponent<Collider2D>();
    }

    /// Nine entries a page from the database, each in its state, and a click opens its detail.
    [Fact]
    public void HandbookListsNineEntriesAPageInTheirState()
    {
        StartMain();
        // Entry 0 goes to state 1 and entry 1 to state 2 before the handbook is opened, since the
        // grid reads the table when it is built.
        Change("UPDATE illustratedHandbook SET state=$1 WHERE id=$2", 1, 0);
        Change("UPDATE illustratedHandbook SET state=$1 WHERE id=$2", 2, 1);
        // Gold is written into the cache directly; the header shows it as the text "30".
        define._playerCache._playerData.Checkgold = 30;
        IllustratedHandbook book = Open<IllustratedHandbook>(kAlertTypes.IllustratedHandbook);
        Assert.Equal("30", book.Checkgold.text);
        Assert.Equal(new[] { "k_1", "k_2", "k_3", "k_4" }, Enumerable.Range(0, 4).Select(i => book.Pos.transform.GetChild(i).name));
        // Ten children on the first page's grid and eight on the fourth.
        Assert.Equal(10, Grid(book, 0).childCount);
        Assert.Equal(8, Grid(book, 3).childCount);
        // Child 1 is the starter cell, child 3 is entry 1 (state 2) and child 4 is entry 2 (still
        // state 0).
        Transform starter = Grid(book, 0).GetChild(1), found = Grid(book, 0).GetChild(3), locked = Grid(book, 0).GetChild(4);
        // The starter cell hides "2" and "4_" but shows "3_1". A found cell shows its picture and
        // "4_". A locked cell shows "3_1" and "4_1" but not "3_".
        Assert.False(Item(starter, "2").activeSelf);
        Assert.False(Item(starter, "4_").activeSelf);
        Assert.True(Item(starter, "3_1").activeSelf);
        Assert.NotNull(Item(found, "0").GetComponent<Image>().sprite);
        Assert.True(Item(found, "4_").activeSelf);
        Assert.True(Item(locked, "3_1").activeSelf && Item(locked, "4_1").activeSelf && !Item(locked, "3_").activeSelf);
        // Child 2 holds entry 0, so its detail title is "Collectible 0"; the source line is the
        // bilingual text as the game gives it.
        Press(Grid(book, 0).GetChild(2));
        Engine.Step();
        MapBounced detail = Shown<MapBounced>();
        Assert.Equal("Collectible 0", detail.transform.GetChild(0).Find("3_").GetComponent<Text>().text);
        Assert.Equal("关卡中的收藏 / Found in a level", detail.transform.GetChild(0).Find("4_").GetComponent<Text>().text);
        Assert.Empty(Engine.Exceptions);
    }

    /// A found entry passes its picture, the starter entry keeps the reduced layout, a locked one opens the ad offer.
    [Fact]
    public void DetailPopupFollowsTheEntry()
    {
        StartMain();
        // $2 and $3 fill the IN list, so ids -1 and 1 both go to state 2 in one statement.
        Change("UPDATE illustratedHandbook SET state=$1 WHERE id IN ($2, $3)", 2, -1, 1);
        IllustratedHandbook book = Open<IllustratedHandbook>(kAlertTypes.IllustratedHandbook);
        GameObject found = Grid(book, 0).GetChild(3).gameObject;
        Press(found.transform);
        Engine.Step();
        Transform panel = Shown<MapBounced>().transform.GetChild(0);
        // Assert.Same checks that the detail shows the very sprite object of the grid cell.
        Assert.Same(Item(found.transform, "0").GetComponent<Image>().sprite, Item(panel, "0").GetComponent<Image>().sprite);
        Assert.True(Item(panel, "4_").activeSelf && Item(panel, "2").activeSelf);
        // Each detail is closed before the next press, so Shown<MapBounced> can only find the new
        // one.
        Shown<MapBounced>().cancel.onClick.Invoke();
        Engine.Step();
        Press(Grid(book, 0).GetChild(1));
        Engine.Step();
        panel = Shown<MapBounced>().transform.GetChild(0);
        Assert.Equal("Starter Reward", panel.Find("3_").GetComponent<Text>().text);
        // The starter detail keeps the reduced layout: its title is "Starter Reward", and "4_" and
        // "2" stay hidden.
        Assert.False(Item(panel, "4_").activeSelf || Item(panel, "2").activeSelf);
        Shown<MapBounced>().cancel.onClick.Invoke();
        Engine.Step();
        Press(Grid(book, 0).GetChild(4));
        Engine.Step();
        // A locked cell opens the ad offer MapBouncedT instead of a detail.
        Assert.NotNull(Shown<MapBouncedT>());
        Assert.Null(Shown<MapBounced>());
        Assert.Empty(Engine.Exceptions);
    }

    /// The ad offer unlocks the entry (state 1) only once an ad can be shown.
    [Fact]
    public void LockedEntryUnlocksOnlyThroughAShowableAd()
    {
        StartMain();
        IllustratedHandbook book = Open<IllustratedHandbook>(kAlertTypes.IllustratedHandbook);
        Press(Grid(book, 0).GetChild(4));
        Engine.Step();
        MapBouncedT offer = Shown<MapBouncedT>();
        Assert.Equal("FREE", offer.text[0].text);
        // While TGSDK reports no showable ad, play does nothing: after a second the offer is still
        // open, entry 2 is still "0" and no ShowAd call was recorded.
        offer.play.onClick.Invoke();
        Engine.RunFor(1);
        // The != operator of UnityEngine.Object treats a destroyed object as null, so this checks
        // that the offer was not destroyed. Assert.NotNull would only check the C# reference.
        Assert.True(offer != null);
        Assert.Equal("0", State(2));
        Assert.DoesNotContain("ShowAd:YOUR_AD_SCENE_ID", Together.TGSDK.Calls);
        // After SetCouldShowAd(true), the same button goes through.
        Together.TGSDK.SetCouldShowAd(true);
        offer.play.onClick.Invoke();
        // Within 0.2 s the entry is set to "1", ShowAd is recorded, the offer is gone and the
        // detail of entry 2 is shown.
        Engine.RunFor(0.2f);
        Assert.Equal("1", State(2));
        Assert.Contains("ShowAd:YOUR_AD_SCENE_ID", Together.TGSDK.Calls);
        Assert.True(offer == null);
        Transform panel = Shown<MapBounced>().transform.GetChild(0);
        Assert.True(Item(panel, "3_").activeSelf);
        Assert.Equal("Collectible 2", panel.Find("3_").GetComponent<Text>().text);
        // The open handbook refreshes in place: the cell of entry 2 now shows "3_".
        Assert.True(Item(Grid(Shown<IllustratedHandbook>(), 0).GetChild(4), "3_").activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    /// A map trigger marks its entry, pays its gold once, saves the profile and shows the English text.
    [Fact]
    public void MapTriggerUnlocksEntryAndPaysOnce()
    {
        StartMain();
        // Map10 and Map7 share one object; its circle collider is switched off after the first
        // hit.
        GameObject map = new GameObject("map10", typeof(CircleCollider2D), typeof(Map10), typeof(Map7));
        // SendMessage calls OnTriggerEnter2D at once, as a physics contact would.
        map.SendMessage("OnTriggerEnter2D", RopePiece(out _));
        Engine.Step();
        Assert.Equal("2", State(9));
        Assert.False(map.GetComponent<CircleCollider2D>().enabled);
        rebounding popup = Shown<rebounding>();
        Assert.Equal("Collectible 9", popup.text.text);
        Press(popup.transform.Find("Close"));
        Engine.Step();
        // way1 is called twice, but entry 12 is found and paid once. After the relaunch, gold is
        // 20: two entries at 10 each.
        map.GetComponent<Map7>().way1();
        map.GetComponent<Map7>().way1();
        Engine.Step();
        Assert.Equal("2", State(12));
        Assert.Equal("Collectible 12", Shown<rebounding>().text.text);
        // Relaunch resets the engine and the statics but keeps SaveFolder, so the new start loads
        // gold from the saved profile.
        Relaunch();
        StartMain();
        Assert.Equal(20, define._playerCache._playerData.Checkgold);
        Assert.Empty(Engine.Exceptions);
    }

    /// animatioControl1 counts the first rope contact only, pulses bool1, hides the rope and shows the Chinese text.
    [Fact]
    public void AnimatedObstacleUnlocksOnFirstContactInChinese()
    {
        // The language is set before the scene starts, so the game picks the Chinese texts.
        Application.systemLanguage = SystemLanguage.ChineseSimplified;
        StartMain();
        GameObject holder = new GameObject("holder", typeof(Animator));
        // animatioControl1 sits on a child and drives the Animator of its parent.
        new GameObject("obstacle", typeof(animatioControl1)).transform.SetParent(holder.transform, false);
        Engine.Step();
        Animator animator = holder.GetComponent<Animator>();
        // On its first frame the parent's animator plays the state named "State".
        Assert.Equal("State", animator.playedState);
        // LevelToJudgeInt is static, so the check compares against the value read before the
        // contacts and not a fixed number.
        int count = GameManager.LevelToJudgeInt;
        Collider2D piece = RopePiece(out GameObject rope);
        // Two contacts with the same piece raise the count by one only.
        holder.transform.GetChild(0).SendMessage("OnTriggerEnter2D", piece);
        holder.transform.GetChild(0).SendMessage("OnTriggerEnter2D", piece);
        Engine.Step();
        Assert.True(animator.GetBool("bool1"));
        Assert.False(rope.activeSelf);
        Assert.Equal(count + 1, GameManager.LevelToJudgeInt);
        Assert.Equal("2", State(18));
        Assert.Equal("收藏18", Shown<rebounding>().text.text);
        // bool1 is cleared again within 0.3 s.
        Engine.RunFor(0.3f);
        Assert.False(animator.GetBool("bool1"));
        // Spaces are stripped, so "Checkgold":10 matches whatever spacing the JSON writer uses.
        Assert.Contains("\"Checkgold\":10", File.ReadAllText(Path.Combine(SaveFolder, "profile.json")).Replace(" ", ""));
        Assert.Empty(Engine.Exceptions);
    }

    /// Map6 reports only while the rope's "chain 6" spring is on.
    [Fact]
    public void SpringTriggerCountsOnlyWhileChainHolds()
    {
        StartMain();
        GameObject map = new GameObject("map6", typeof(Map6));
        Collider2D piece = RopePiece(out GameObject rope);
        SpringJoint2D spring = new GameObject("chain 6", typeof(SpringJoint2D)).GetComponent<SpringJoint2D>();
        spring.transform.SetParent(rope.transform, false);
        // With the spring off, the contact changes nothing. No frame runs between the sends, so
        // each state read sees only the synchronous trigger.
        spring.enabled = false;
        map.SendMessage("OnTriggerEnter2D", piece);
        Assert.Equal("0", State(6));
        spring.enabled = true;
        map.SendMessage("OnTriggerEnter2D", piece);
        Assert.Equal("2", State(6));
        // Only the contact while the spring is on pays, so gold is 10.
        Assert.Equal(10, define._playerCache._playerData.Checkgold);
        Assert.Empty(Engine.Exceptions);
    }

    /// booData picks the entry of HurdlesEvent(level, world) once, then is cleared.
    [Fact]
    public void BooDataMapsToItsEntryOnce()
    {
        StartMain();
        MapEvent events = define._gameManager.MainUI.GetComponent<MapEvent>();
        // booData is a static read by the map event; here 8 with level "5" and world "1" leads to
        // entry 32.
        GameManager.booData = 8;
        events.HurdlesEvent("5", "1");
        Assert.Equal("2", State(32));
        // booData goes back to 0 after use, so the second HurdlesEvent unlocks nothing: gold stays
        // 10 and only one row has state 2.
        Assert.Equal(0, GameManager.booData);
        events.HurdlesEvent("5", "1");
        Assert.Equal(10, define._playerCache._playerData.Checkgold);
        Assert.Single(Rows("SELECT id FROM illustratedHandbook WHERE state=$1", 2));
        Assert.Empty(Engine.Exceptions);
    }
}
