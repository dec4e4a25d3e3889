/*
 * Walks the guidance (tutorial) steps and the in-level settings panel through the LevelTest
 * harness. Tests either open a level with Open, whose builder adds the objects that level needs,
 * or start the main scene, set Player.GuidanceID, and call way or GuidanceWay. The
 * GuidanceManager's children are the step panels and pointers, addressed by index. Progress is
 * checked through Saved(), the stored profile, so each advance is shown to be saved as well as
 * shown on screen.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class TutorialTests : LevelTest
{
    static SaveDataPlayer Player => define._playerCache._playerData;

    [Fact] // NewSetWay: music toggle saved and put on the mixer, level select, restart reported as a failure and reloaded without the title card
    public void SetPanelSavesMusicOpensLevelSelectAndRestarts()
    {
        GameManager gm = Open(4, Mouth);
        NewSetWay set = Object.FindObjectOfType<NewSetWay>();
        // On opening, the panel plays the Restart button's "State" animation.
        Assert.Equal("State", set.Restart.GetComponent<Animator>().playedState);
        set.Music.onClick.Invoke();
        Assert.False((bool)Saved()["isMusic"]);
        Assert.True(gm.BGMMixer.GetFloat("VolumeMaster", out float volume) && volume == -100f);
        // Turning music off also swaps the button's sprite.
        Assert.Equal("000017", set.Music.GetComponent<Image>().sprite.texture.name);
        set.ChooseClose.onClick.Invoke();
        Engine.Step();
        Assert.NotNull(Object.FindObjectOfType<ChooseLevels>());
        // The level object is kept so the test can prove it is destroyed and rebuilt.
        GameObject level = Live("4");
        int fails = define.failCount;
        // Restart reports the level's mission as failed with a manual-restart reason, adds one to
        // failCount, and reloads the level.
        set.Restart.onClick.Invoke();
        Engine.RunFor(0.1f);
        Assert.Contains("OnFailed:第一阶段_关卡4:手动重启", TDGAMission.Calls);
        Assert.Equal(fails + 1, define.failCount);
        Assert.True(level == null && Live("4") != null);
        // The reload closes level select and skips the ArticleLevel title card, and it builds a
        // new settings panel.
        Assert.Null(Object.FindObjectOfType<ChooseLevels>());
        Assert.Null(Object.FindObjectOfType<ArticleLevel>());
        Assert.NotSame(set, Object.FindObjectOfType<NewSetWay>());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact] // Next level: the skip prompt opens only once the button shows the ad state
    public void NextLevelOpensTheSkipPromptOnlyInTheAdState()
    {
        Open(4, Mouth);
        NewSetWay set = Object.FindObjectOfType<NewSetWay>();
        // With no rewarded video available, the press opens nothing.
        set.TheNextLevel.onClick.Invoke();
        Engine.Step();
        Assert.Null(Object.FindObjectOfType<promptDialogBox>());
        IronSource.SetRewardedVideoAvailable(true);
        // Once video is available, waiting 5.1 s gives the button time to switch to its ad state
        // before the next press.
        Engine.RunFor(5.1f);
        set.TheNextLevel.onClick.Invoke();
        Engine.Step();
        Assert.NotNull(Object.FindObjectOfType<promptDialogBox>());
    }

    [Fact] // launch: a new player sees step 1's panel and no pointer; once the tutorial has ended no panel shows
    public void LaunchShowsTheSavedStepUntilTheTutorialEnds()
    {
        // Lists the names of active children, leaving out the pointer holder GuidancePos.
        Func<GuidanceManager, string> shown = gm => string.Join(",", gm.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf && t != gm.GuidancePos).Select(t => t.name));
        Assert.Equal("step0", shown(StartMain().GM));
        // Once Guidance is saved as true, a relaunch shows no step panel.
        Player.Guidance = true;
        define._playerCore.saveProfile();
        Relaunch();
        Assert.Equal("", shown(StartMain().GM));
    }

    [Fact] // GuidanceWay: each step shows one panel (steps 3, 4, 6 with their pointer); an unknown step hides all
    public void EachStepShowsItsOwnPanel()
    {
        GuidanceManager gm = StartMain().GM;
        // panel[step] is the child index that step shows, and -1 means none. Index 0 is unused
        // because steps start at 1, and step 16 is unknown. For example, step 4 shows child 2 plus
        // pointer child 12.
        int[] panel = { -1, 0, 1, 2, 2, 3, 2, 4, 5, 6, 7, 7, 6, 8, 9, 10, -1 };
        for (int step = 1; step <= 16; step++)
        {
            gm.GuidanceWay(step.ToString());
            int pointer = step == 3 ? 11 : step == 4 ? 12 : step == 6 ? 13 : -1;
            for (int i = 0; i < gm.transform.childCount; i++)
                Assert.Equal(i == panel[step] || i == pointer, gm.transform.GetChild(i).gameObject.activeSelf);
        }
    }

    [Fact] // Level 1: HandHint and PointerDownWay (meat counted, buttons switched, hand pulsed) save the next step
    public void LevelTapsAdvanceTheFirstSteps()
    {
        GameManager gm = Open(1, level =>
        {
            Mouth(level);
            HandMove hand = Hand<HandMove>(level);
            // Both hand targets point at p1 with an empty path, so the hand has a fixed place to
            // move to.
            hand._move1 = hand._move2 = Point(level, "p1", 1, 2);
            hand._move_pro = new Transform[0];
            Scenes.Ui("dragHint", level, typeof(HandHint));
            Scenes.Ui("tapPad", level, typeof(BoxCollider2D), typeof(PointerDownWay));
        });
        Transform steps = gm.GM.transform;
        HandHint hint = Object.FindObjectOfType<HandHint>();
        // Pressing and releasing the drag hint saves step 2 and shows panel child 1.
        hint.OnPointerDown(null);
        hint.OnPointerUp(null);
        Assert.Equal(2, MouthMove.releaseCount);
        Assert.Equal("2", Saved()["GuidanceID"]);
        Assert.True(steps.GetChild(1).gameObject.activeSelf);
        GameObject pad = Live("tapPad");
        // A tap on the pad counts one meat and saves step 3. It disables layDown, hides the pad,
        // and sets the animator flags on the next-level button and the arm.
        pad.GetComponent<PointerDownWay>().OnPointerDown(null);
        Assert.Equal(1, Convert.ToInt32(Saved()["TheAmountOfMeat"]));
        Assert.Equal("3", Saved()["GuidanceID"]);
        Assert.False(define.layDown.enabled || pad.activeSelf);
        Assert.True(define.nextLevelObj.GetComponent<Animator>().GetBool("bool2"));
        Assert.True(Live("arm").GetComponent<Animator>().GetBool("bool1"));
        // Panel child 2 appears between 2.9 and 3.1 s after the tap, together with pointer
        // Guidance[0].
        Engine.RunFor(2.9f);
        Assert.False(steps.GetChild(2).gameObject.activeSelf);
        Engine.RunFor(0.2f);
        Assert.True(steps.GetChild(2).gameObject.activeSelf && gm.GM.Guidance[0].activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact] // Step 5: the first handbook entry's gold paid and marked once, the card's button shows the next step
    public void StepFivePaysTheStarterGoldOnce()
    {
        GameManager gm = StartMain();
        Transform card = gm.GM.transform.GetChild(3);
        Player.GuidanceID = "5";
        // Step 5 pays 100 gold, saves step 6, and writes "2" into column 4 of handbook entry -1.
        gm.GM.way();
        Assert.Equal("Starter Reward", card.GetChild(0).GetComponent<Text>().text);
        Assert.Equal(100, Convert.ToInt32(Saved()["Checkgold"]));
        Assert.Equal("6", Saved()["GuidanceID"]);
        Assert.Equal("2", Rows("SELECT * FROM illustratedHandbook WHERE id=$1", -1)[0][4]);
        Assert.False(card.GetComponent<Button>().enabled);
        // The card's button stays off until about 0.7 s have passed, then turns on with child 1
        // shown.
        Engine.RunFor(0.7f);
        Assert.True(card.GetComponent<Button>().enabled && card.GetChild(1).gameObject.activeSelf);
        card.GetComponent<Button>().onClick.Invoke();
        Assert.True(gm.GM.transform.GetChild(2).gameObject.activeSelf && gm.GM.Guidance[2].activeSelf);
        // Running step 5 a second time leaves the gold at 100, because the handbook entry is
        // already marked.
        Player.GuidanceID = "5";
        gm.GM.way();
        Assert.Equal(100, Player.Checkgold);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact] // Screen copies: choosel, SelectLarge and Illustrated each save the next step and show its panel
    public void ScreenCopiesAdvanceTheLaterSteps()
    {
        GameManager gm = StartMain();
        Transform steps = gm.GM.transform;
        MaskLayer mask = define._maskLayer;
        Player.GuidanceID = "7";
        gm.GM.way();
        mask.ShowOnlyAlert(kAlertTypes.ChooseLevels);
        Engine.Step();
        // Going back from level select at step 7 saves step 8, shows panel child 5, and closes
        // ChooseLevels.
        steps.GetComponentInChildren<choosel>().goBack.onClick.Invoke();
        Engine.Step();
        Assert.Equal("8", Saved()["GuidanceID"]);
        Assert.True(steps.GetChild(5).gameObject.activeSelf);
        Assert.Null(Object.FindObjectOfType<ChooseLevels>());

        Player.GuidanceID = "9";
        gm.GM.way();
        Engine.Step();
        SelectLarge world = steps.GetComponentInChildren<SelectLarge>();
        // The world screen's Set button stays hidden during these steps and appears once step 12
        // is reached.
        Assert.False(world.Set.gameObject.activeSelf);
        world.IllustratedHandbook.onClick.Invoke();
        Engine.Step();
        Assert.Equal("10", Saved()["GuidanceID"]);
        Assert.NotNull(Object.FindObjectOfType<IllustratedHandbook>());
        Illustrated book = steps.GetComponentInChildren<Illustrated>();
        Assert.True(book.Obj.activeSelf && book.Checkgold.transform.parent.gameObject.activeSelf);
        // The 1.3 s wait lets the handbook copy become clickable before it is pressed.
        Engine.RunFor(1.3f);
        book.GetComponent<Button>().onClick.Invoke();
        Assert.Equal("11", Saved()["GuidanceID"]);
        Assert.True(book.gameObject.activeSelf && book.GoBack.gameObject.activeSelf && !book.Obj.activeSelf);
        book.GoBack.onClick.Invoke();
        Engine.Step();
        Assert.Equal("12", Saved()["GuidanceID"]);
        Assert.Null(Object.FindObjectOfType<IllustratedHandbook>());
        Assert.True(world.gameObject.activeSelf && world.Set.gameObject.activeSelf);
        // One second after Set is pressed, the shop is open and step 13 is saved, which is the
        // step the shop tutorial starts from.
        world.Set.onClick.Invoke();
        Engine.RunFor(1f);
        Assert.Equal("13", Saved()["GuidanceID"]);
        Assert.NotNull(Object.FindObjectOfType<IntegratedPeripherals>());
        Assert.Empty(Engine.Exceptions);
    }
}
