/*
 * Plays levels to their end states and checks progress in the minorlevel table, the saved profile,
 * the analytics and ad recorders, and the alerts shown. LevelPrefab builds one whole level in
 * memory, and Open registers copies as levels 1, 2, 3 and 60 before starting Main. Wins come
 * through Destination's trigger. Failures come through the meat leaving view or the bird's Check
 * and collisions. Skips come through IronSource rewarded-video events raised by hand. In these
 * tests a lock of "0" is shut, "1" open, "2" cleared and "3" skipped by a reward.
 */
using System.Collections;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelOutcomeTests : GameTest
{
    /// <summary>
    /// bird adds the slingshot Player; otherwise the same shape serves every level number.
    /// </summary>
    static GameObject LevelPrefab(int n, bool bird)
    {
        GameObject root = Engine.NewPrefab("level_" + n);
        root.AddComponent<RectTransform>();
        root.AddComponent<Image>();
        GameObject rope = Scenes.Ui("rope", root.transform, typeof(LineRenderer), typeof(UseLineRenderer));
        // Seven chains, 0 to 6, all tagged Level; only chain 0 gets the hinge.
        for (int i = 0; i <= 6; i++)
        {
            GameObject chain = Scenes.Ui("chain " + i, rope.transform, typeof(Rigidbody2D), typeof(BoxCollider2D));
            chain.tag = Tag.Level;
            if (i == 0) chain.AddComponent<HingeJoint2D>();
        }
        // The meat hangs from the rope by a spring, with a child "pos".
        GameObject meat = Scenes.Ui("meat", rope.transform, typeof(Rigidbody2D), typeof(SpringJoint2D));
        Scenes.Ui("pos", meat.transform);
        meat.AddComponent<testway2>();
        GameObject mouth = Scenes.Ui("mouth", root.transform);
        Scenes.Ui("animator", mouth.transform, typeof(Animator));
        mouth.AddComponent<MouthMove>();
        GameObject hand = Scenes.Ui("hand", root.transform, typeof(Rigidbody2D), typeof(BoxCollider2D));
        Scenes.Ui("Hand", hand.transform);
        Scenes.Wire(hand.AddComponent<HandWay>());
        if (bird) Scenes.Wire(Scenes.Ui("bird", root.transform, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(SpringJoint2D), typeof(Animator)).AddComponent<Player>());
        GameObject goal = Scenes.Ui("goal", root.transform);
        // "win" starts hidden; a clear shows it.
        Scenes.Ui("win", goal.transform).SetActive(false);
        GameObject destination = Scenes.Ui("Destination", goal.transform, typeof(BoxCollider2D));
        Scenes.Ui("cheese", destination.transform);
        destination.AddComponent<Destination>();
        GameObject meatS = Scenes.Ui("MeatS", root.transform);
        Scenes.Wire(meatS.AddComponent<MeatS>());
        // MeatS starts hidden; a win shows it with all its springs off.
        meatS.SetActive(false);
        return root;
    }

    Transform Open(string level, bool bird = false)
    {
        // failCount is cleared on each open, since the skip offer waits for the third fail.
        define.failCount = 0;
        // Levels 1, 2, 3 and 60 are registered together, so a test can move on to the next level
        // or open the last one.
        foreach (int n in new[] { 1, 2, 3, 60 }) Engine.RegisterPrefab("Prefabs/Level/level_" + n, LevelPrefab(n, bird));
        StartMain();
        define._gameManager.UIMain.MinorLevelGame(level);
        Engine.Step();
        return Current;
    }

    /// <summary>
    /// The loaded level instance is the first child of LevelManager.level, and its name is the
    /// level number.
    /// </summary>
    static Transform Current => define._gameManager.UIMain.LevelObj.GetComponent<LevelManager>().level.transform.GetChild(0);
    static string Lock(int level) => Rows("SELECT lock FROM minorlevel WHERE level=$1", level)[0][0];
    /// <summary>
    /// Null when no profile exists yet, so "never saved" can be told from a saved record.
    /// </summary>
    string SavedRecord => File.Exists(SaveFolder + "/profile.json") ? (string)File.ReadAllText(SaveFolder + "/profile.json").hashtableFromJson()["MinorCheckpointRecordName"] : null;
    static Button NextLevelButton => define.nextLevelObj.GetComponent<Button>();

    static void Reach(Transform level, GameObject by = null)
    {
        // Without by, chain 6 of the rope enters the goal.
        level.Find("goal/Destination").gameObject.SendMessage("OnTriggerEnter2D", (by ?? level.Find("rope/chain 6").gameObject).GetComponent<Collider2D>());
    }

    static void MoveMeatOut()
    {
        // At y -6 the meat is out of view; one second of frames lets the level notice.
        Current.Find("rope/meat").position = new Vector3(0, -6, 0);
        Engine.RunFor(1f);
    }

    /// <summary>The rope at the goal clears the level, saves, reports, plays the win clip, captures twice and opens ScreenShot, whose buttons share and open the next level.</summary>
    [Fact]
    public void RopeAtTheGoalClearsTheLevelAndOpensTheScreenShot()
    {
        Transform level = Open("1");
        Reach(level);
        Engine.Step();
        // Clearing level 1 marks it "2", opens level 2 as "1", and moves the record to "2" both in
        // memory and on disk.
        Assert.Equal("2", Lock(1));
        Assert.Equal("1", Lock(2));
        Assert.Equal("2", MainUIManager.MinorCheckpointRecord);
        Assert.Equal("2", SavedRecord);
        Assert.Contains("OnCompleted:新手引导_关卡1", TDGAMission.Calls);
        // The rope and the Destination lose all their children.
        Assert.Equal(0, level.Find("rope").childCount);
        Assert.Equal(0, level.Find("goal/Destination").childCount);
        Assert.True(level.Find("goal/win").gameObject.activeSelf);
        AudioSource audio = define._gameManager.UIMain.LevelObj.GetComponent<LevelManager>().level.GetComponent<AudioSource>();
        Assert.True(audio.isPlaying);
        // The clip playing is AC[0] of the level's ToDelete.
        Assert.Same(define._gameManager.UIMain.LevelObj.GetComponent<LevelManager>().level.GetComponent<ToDelete>().AC[0], audio.clip);
        // After 3.3 s the rope, mouth and hand are hidden, and MeatS and the goal are shown.
        Engine.RunFor(3.3f);
        Assert.False(level.Find("rope").gameObject.activeSelf || level.Find("mouth").gameObject.activeSelf || level.Find("hand").gameObject.activeSelf);
        Assert.True(level.Find("MeatS").gameObject.activeSelf && level.Find("goal").gameObject.activeSelf);
        Assert.All(level.Find("MeatS").GetComponent<MeatS>().sj, sj => Assert.False(sj.enabled));
        ScreenShot shot = Alert<ScreenShot>();
        // ScreenShot shows define.texture2D, while the level background gets a sprite from a
        // different texture, so two captures are made.
        Assert.Same(define.texture2D, shot.obj[0].sprite.texture);
        Assert.NotNull(level.GetComponent<Image>().sprite);
        Assert.NotSame(define.texture2D, level.GetComponent<Image>().sprite.texture);
        // Share writes the capture as a PNG in the save folder and passes that path to ShareSDK.
        shot.ScreenShotOBj.onClick.Invoke();
        string png = SaveFolder + "/" + define.texture2DName + ".png";
        Assert.True(File.Exists(png));
        Assert.Contains("ShowPlatformList:" + png, cn.sharesdk.unity3d.ShareSDK.Calls);
        // Next level loads level 2 with its title card ArticleLevel.
        shot.TheNextLevel.onClick.Invoke();
        Engine.Step();
        Assert.Equal("2", Current.name);
        Assert.NotNull(Alert<ArticleLevel>());
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>Rules: only the rope counts, once; replaying an old level keeps a passed next level and never saves the record back.</summary>
    [Fact]
    public void ReplayingAnOldLevelNeverMovesProgressBack()
    {
        Transform level = Open("2");
        // The record name is 5 in memory, and level 3 already reads cleared ("2").
        define._playerCache._playerData.MinorCheckpointRecordName = "5";
        Change("UPDATE minorlevel SET lock=$1 WHERE level=$2", 2, 3);
        // The hand at the goal does not count, so level 2 stays "0".
        Reach(level, level.Find("hand").gameObject);
        Assert.Equal("0", Lock(2));
        // Two rope contacts clear once and report one OnCompleted.
        Reach(level);
        Reach(level);
        Assert.Equal("2", Lock(2));
        // Level 3 keeps "2" instead of falling back to "1".
        Assert.Equal("2", Lock(3));
        // The record in memory moves to "3", but no profile with a record is written while the
        // saved name is ahead.
        Assert.Equal("3", MainUIManager.MinorCheckpointRecord);
        Assert.Null(SavedRecord);
        Assert.Single(TDGAMission.Calls, c => c.StartsWith("OnCompleted"));
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>Meat out of view reports the failure and restarts the level without the title card, counting the fail once.</summary>
    [Fact]
    public void MeatOutOfViewFailsAndRestartsTheLevel()
    {
        Transform level = Open("1");
        // After 2.1 s with the meat in view, no failure has been reported.
        Engine.RunFor(2.1f);
        Assert.Empty(TDGAMission.Calls.Where(c => c.StartsWith("OnFailed")));
        MoveMeatOut();
        // One failure is recorded with the level and reason strings as given.
        Assert.Equal(new[] { "OnFailed:新手引导_关卡1:肉掉出界面" }, TDGAMission.Calls.Where(c => c.StartsWith("OnFailed")));
        // A new instance with the same name means a restart. NewSetWay is shown, but not the title
        // card.
        Assert.NotSame(level, Current);
        Assert.Equal("1", Current.name);
        Assert.NotNull(Alert<NewSetWay>());
        Assert.Null(Alert<ArticleLevel>());
        Assert.Equal(1, define.failCount);
        // Two more seconds with the new meat in place add no second failure.
        Engine.RunFor(2f);
        Assert.Single(TDGAMission.Calls, c => c.StartsWith("OnFailed"));
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>Press arms the slingshot, release launches it once; the ground opens GameOver, whose refresh reloads the level with its title card.</summary>
    [Fact]
    public void SlingshotHittingTheGroundFailsAndGameOverReloads()
    {
        Transform level = Open("1", true);
        Engine.RunFor(3f);
        Player bird = level.Find("bird").GetComponent<Player>();
        // A press enables the spring and switches off the bird's collider.
        bird.OnPointerDown(null);
        Assert.True(bird.GetComponent<SpringJoint2D>().enabled);
        Assert.False(bird.GetComponent<BoxCollider2D>().enabled);
        // A release switches off bird.right at once, and the spring is off 0.1 s later.
        bird.OnPointerUp(null);
        Assert.False(bird.right.enabled);
        Engine.RunFor(0.1f);
        Assert.False(bird.GetComponent<SpringJoint2D>().enabled);
        // A second press after launch does nothing.
        bird.OnPointerDown(null);
        Assert.False(bird.GetComponent<SpringJoint2D>().enabled);
        // The collider is back on 1.2 s after the release.
        Engine.RunFor(1.2f);
        Assert.True(bird.GetComponent<BoxCollider2D>().enabled);
        GameObject ground = new GameObject("ground") { tag = Tag.Ground };
        // A collision with a Ground-tagged object opens GameOver on the next frame.
        bird.SendMessage("OnCollisionEnter2D", new Collision2D(ground));
        Engine.Step();
        GameOver over = Alert<GameOver>();
        // Refresh reloads the level with its title card and closes GameOver.
        over._GameOverRefresh.onClick.Invoke();
        Engine.Step();
        Assert.NotSame(level, Current);
        Assert.Null(Alert<GameOver>());
        Assert.NotNull(Alert<ArticleLevel>());
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>Rule: a piece at rest for 12 polls fails only after launch, and only once.</summary>
    [Fact]
    public void SlingshotAtRestFailsOnceAfterLaunch()
    {
        Player bird = Open("1", true).Find("bird").GetComponent<Player>();
        // Twelve polls before launch open no GameOver.
        for (int i = 0; i < 12; i++) bird.Check();
        Engine.Step();
        Assert.Null(Alert<GameOver>());
        bird.OnPointerDown(null);
        bird.OnPointerUp(null);
        // Moving the bird makes the next Check return true.
        bird.transform.position = new Vector3(1, 1, 0);
        Assert.True(bird.Check());
        // Eleven polls at rest pass quietly, and the twelfth returns false and fails the level.
        for (int i = 0; i < 11; i++) bird.Check();
        Engine.Step();
        Assert.Null(Alert<GameOver>());
        Assert.False(bird.Check());
        Engine.Step();
        // Once GameOver is removed, thirty more polls do not open it again.
        define._maskLayer.RemoveOnlyAlert(kAlertTypes.GameOver);
        for (int i = 0; i < 30; i++) bird.Check();
        Engine.Step();
        Assert.Null(Alert<GameOver>());
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>The slingshot at the goal clears (the world's levels are counted by name, which holds the titles, so every goal is the last) and does not fail at rest; BeClearedByTheCustoms opens the world screen; PassBounced opens the minor-level screen or the next level.</summary>
    [Theory]
    [InlineData(0, "MinorLevelSelection")]
    [InlineData(1, "2")]
    public void SlingshotAtTheGoalClearsAndPassBouncedMovesOn(int button, string opens)
    {
        Player bird = Open("1", true).Find("bird").GetComponent<Player>();
        bird.OnPointerDown(null);
        bird.OnPointerUp(null);
        // A fresh object tagged Destination reaches the bird's goal trigger.
        bird.SendMessage("OnTriggerEnter2D", new GameObject("goal") { tag = Tag.Destination }.AddComponent<BoxCollider2D>());
        // Thirteen rest polls after the goal open neither GameOver nor PassBBounced.
        for (int i = 0; i < 13; i++) bird.Check();
        Engine.Step();
        Assert.Null(Alert<GameOver>());
        Assert.Null(Alert<PassBBounced>());
        // The first button of BeClearedByTheCustoms shows getthecheesetosickbayObj and hides
        // LevelObj.
        Alert<BeClearedByTheCustoms>().GetComponentsInChildren<Button>()[0].onClick.Invoke();
        Engine.Step();
        MainUIManager ui = define._gameManager.UIMain;
        Assert.True(ui.getthecheesetosickbayObj.activeSelf);
        Assert.False(ui.LevelObj.activeSelf);
        // Level 1 is reopened and PassBounced is shown directly, to reach its buttons.
        ui.MinorLevelGame("1");
        define._maskLayer.ShowOnlyAlert(kAlertTypes.PassBounced);
        Engine.Step();
        // Button 0 opens the minor-level selection; button 1 loads level 2.
        Alert<PassBBounced>().GetComponentsInChildren<Button>()[button].onClick.Invoke();
        Engine.Step();
        Assert.True((opens == "2" ? ui.LevelObj : ui.MinorLevelSelectionObj).activeSelf);
        if (opens == "2") Assert.Equal("2", Current.name);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>With a video the next-level button shows the ad state and opens the prompt; play shows the video; only the reward skips, unlocks, saves and opens the next level.</summary>
    [Fact]
    public void RewardedVideoSkipsTheLevelOnlyOnTheReward()
    {
        Open("1");
        // After 6 s without a video the button shows spS[0], and a press opens no prompt.
        Engine.RunFor(6f);
        Assert.Same(define._gameManager.spS[0], NextLevelButton.GetComponent<Image>().sprite);
        NextLevelButton.onClick.Invoke();
        Engine.Step();
        Assert.Null(Alert<promptDialogBox>());
        IronSource.SetRewardedVideoAvailable(true);
        Engine.RunFor(1f);
        // Once a video is available, the sprite becomes spS[1] within a second.
        Assert.Same(define._gameManager.spS[1], NextLevelButton.GetComponent<Image>().sprite);
        NextLevelButton.onClick.Invoke();
        Engine.Step();
        promptDialogBox prompt = Alert<promptDialogBox>();
        Assert.Equal("FREE", prompt.text[0].text);
        // Play calls showRewardedVideo and sets bool2 at once.
        prompt.play.onClick.Invoke();
        Assert.Contains("showRewardedVideo", IronSource.Calls);
        Assert.True(define.nextLevelObj.GetComponent<Animator>().GetBool("bool2"));
        Engine.RunFor(2f);
        // Two seconds later nothing has moved: no unlock, the same level, no save before the
        // reward.
        Assert.Equal("1", Lock(1));
        Assert.Equal("0", Lock(2));
        Assert.Equal("1", Current.name);
        Assert.Null(SavedRecord);
        // The reward marks level 1 "3", opens level 2 as "1", saves record "2" and loads level 2
        // with its title card, all within 0.9 s.
        IronSourceEvents.RaiseRewardedVideoAdRewarded(new IronSourcePlacement("DefaultRewardedVideo", "skip", 1));
        Engine.RunFor(0.9f);
        Assert.Equal("3", Lock(1));
        Assert.Equal("1", Lock(2));
        Assert.Equal("2", SavedRecord);
        Assert.Equal("2", Current.name);
        Assert.NotNull(Alert<ArticleLevel>());
        // When the video goes, the sprite returns to spS[0] within a second.
        IronSource.SetRewardedVideoAvailable(false);
        Engine.RunFor(1f);
        Assert.Same(define._gameManager.spS[0], NextLevelButton.GetComponent<Image>().sprite);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>Destination switches the button's animator to the ad state only from the third fail on and with a video.</summary>
    [Fact]
    public void ThirdFailWithAVideoShowsTheSkipState()
    {
        Open("1");
        // Two fails with a video available leave bool1 off after 4 s.
        MoveMeatOut();
        MoveMeatOut();
        IronSource.SetRewardedVideoAvailable(true);
        Engine.RunFor(4f);
        Assert.False(define.nextLevelObj.GetComponent<Animator>().GetBool("bool1"));
        // A third fail without a video still leaves bool1 off.
        MoveMeatOut();
        IronSource.SetRewardedVideoAvailable(false);
        Engine.RunFor(4f);
        Assert.False(define.nextLevelObj.GetComponent<Animator>().GetBool("bool1"));
        // When the video returns after three fails, bool1 turns on within a second and bool2 stays
        // off.
        IronSource.SetRewardedVideoAvailable(true);
        Engine.RunFor(1f);
        Assert.True(define.nextLevelObj.GetComponent<Animator>().GetBool("bool1"));
        Assert.False(define.nextLevelObj.GetComponent<Animator>().GetBool("bool2"));
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>Error paths: a failed show reopens the title card, and a reward on the last level grants nothing.</summary>
    [Fact]
    public void FailedShowOrLastLevelGrantsNothing()
    {
        Open("60");
        Engine.RunFor(3f);
        // By 3 s the title card of level 60 is closed.
        Assert.Null(Alert<ArticleLevel>());
        // A failed show with code 509 brings the title card back within 0.6 s.
        IronSourceEvents.RaiseRewardedVideoAdShowFailed(new IronSourceError(509, "no fill"));
        Engine.RunFor(0.6f);
        Assert.NotNull(Alert<ArticleLevel>());
        // A reward on level 60 changes nothing: the record stays "60", the lock stays "0" and no
        // record is saved.
        IronSourceEvents.RaiseRewardedVideoAdRewarded(new IronSourcePlacement("DefaultRewardedVideo", "skip", 1));
        Engine.Step();
        Assert.Equal("60", MainUIManager.MinorCheckpointRecord);
        Assert.Equal("0", Lock(60));
        Assert.Null(SavedRecord);
        Assert.NotNull(Alert<ArticleLevel>());
        Assert.Empty(Engine.Exceptions);
    }
}
