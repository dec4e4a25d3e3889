/*
 * Runs the level input scripts inside real level loads: the mouth drag, hand taps and hand routes,
 * and the trigger windows that switch them. LevelTest.Open builds a level prefab in memory, lets
 * the test add parts, and registers the prefab under the path the game loads levels from. It then
 * starts Main and opens the level through MinorLevelGame. Tests fire triggers with SendMessage,
 * call pointer handlers directly and advance time with Engine.RunFor. They read the shared define
 * arrays control, images and images1, which the level scripts fill; control[0] is the mouth and
 * control[1] the hand.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Opens level n through the program, its prefab built as the level prefabs hold it: a rope (chain 0 with the
/// hinge, chain 6 tagged Level with testWay5) and the parts a test adds.
/// </summary>
public abstract class LevelTest : GameTest
{
    /// <summary>
    /// The parts callback runs before registration, so what it adds belongs to every instance the
    /// game makes of the level, restarts included.
    /// </summary>
    protected GameManager Open(int n, Action<Transform> parts)
    {
        // The static saved position is cleared first, so the mouth begins at its default spot and
        // not where a restart left it.
        MouthMove.savedPosition = Vector3.zero;
        GameObject prefab = Engine.NewPrefab("level_" + n);
        prefab.AddComponent<RectTransform>();
        GameObject rope = Scenes.Ui("rope", prefab.transform, typeof(LineRenderer));
        Scenes.Ui("chain 0", rope.transform, typeof(HingeJoint2D));
        // The Level tag on "chain 6" is what the trigger windows receive in these tests; testWay5
        // rides on the same piece.
        Scenes.Ui("chain 6", rope.transform, typeof(BoxCollider2D), typeof(testWay5)).tag = "Level";
        parts(prefab.transform);
        Engine.RegisterPrefab("Prefabs/Level/level_" + n, prefab);
        GameManager gm = StartMain();
        // MinorLevelGame takes the level number as a string; one Step then runs the new level's
        // Start methods.
        gm.UIMain.MinorLevelGame(n.ToString());
        Engine.Step();
        return gm;
    }

    protected static void Mouth(Transform level)
    {
        // The 3D BoxCollider lets the mouth take OnMouseDown.
        GameObject mouth = Scenes.Ui("mouth", level, typeof(BoxCollider), typeof(MouthMove));
        // The child "Mouth" carries the Animator whose controller is checked and the 2D collider
        // that the stretch windows receive.
        Scenes.Ui("Mouth", mouth.transform, typeof(Animator), typeof(BoxCollider2D));
    }

    /// <summary>A hand (collider closed) with its "Hand" image, whose arm holds animatioControl.</summary>
    protected static T Hand<T>(Transform level) where T : Component
    {
        GameObject hand = Scenes.Ui("hand", level, typeof(Rigidbody2D), typeof(BoxCollider2D));
        // The hand's collider starts off, so the tests can see a window or the level switch it on.
        hand.GetComponent<BoxCollider2D>().enabled = false;
        Transform image = Scenes.Ui("Hand", hand.transform).transform;
        // animatioControl sits two levels down, under Hand/arm next to an Animator.
        Scenes.Ui("pulse", Scenes.Ui("arm", image, typeof(Animator)).transform, typeof(animatioControl));
        return hand.AddComponent<T>();
    }

    protected static Transform Point(Transform level, string name, float x, float y)
    {
        Transform t = Scenes.Ui(name, level).transform;
        // The position is set in world units after parenting; hand positions are compared with
        // these points.
        t.position = new Vector3(x, y, 0);
        return t;
    }

    protected Hashtable Saved() => File.ReadAllText(Path.Combine(SaveFolder, "profile.json")).hashtableFromJson();

    /// <summary>
    /// Reads the hand's current image by texture name; a counted tap leaves "00001".
    /// </summary>
    protected static string HandSprite() => define.control[1].transform.Find("Hand").GetComponent<Image>().sprite.texture.name;

    protected static GameObject Live(string name) => GameObject.Find(name);
}

public class LevelControlsTests : LevelTest
{
    static void Drag(GameObject mouth, Vector3 to)
    {
        // The mouth's world position is turned into a screen point, so the press starts on the
        // mouth.
        Vector3 from = Camera.main.WorldToScreenPoint(mouth.transform.position);
        Input.SetMouse(from, true);
        // OnMouseDown is sent by hand, since no raycast runs.
        mouth.SendMessage("OnMouseDown");
        Input.SetMouse(to, true);
        // Each phase, held move and release, gets 0.1 s of frames.
        Engine.RunFor(0.1f);
        Input.SetMouse(to, false);
        Engine.RunFor(0.1f);
    }

    [Fact] // MouthMove: start spot, hints off past level 3, animator by parity, drag clamped and kept for the restart
    public void MouthDragIsClampedAndKeptForTheRestart()
    {
        // Level 4 is above 3, so the hint images[0] is off. An even level takes MouthAnimator[0];
        // level 3 below takes [1].
        GameManager gm = Open(4, Mouth);
        GameObject mouth = define.control[0];
        // The mouth starts at (0, -2.5, 100), and z stays 100 while dragging.
        Assert.Equal(new Vector3(0, -2.5f, 100), mouth.transform.position);
        Assert.False(define.images[0].activeSelf);
        Engine.RunFor(1.1f);
        Assert.Same(gm.MouthAnimator[0], mouth.transform.GetChild(0).GetComponent<Animator>().runtimeAnimatorController);
        // The drag ends at screen point (1080, 1920), far up and right, and the mouth stops at its
        // limits x 2.5, y -2.34.
        Drag(mouth, new Vector3(1080, 1920, 0));
        Assert.Equal(new Vector3(2.5f, -2.34f, 100), mouth.transform.position);
        // Restart builds a new mouth, which starts where the old one was dragged.
        Object.FindObjectOfType<NewSetWay>().Restart.onClick.Invoke();
        Engine.Step();
        Assert.NotSame(mouth, define.control[0]);
        Assert.Equal(new Vector3(2.5f, -2.34f, 100), define.control[0].transform.position);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact] // rhythmControl + HandMove: the window opens and closes the hand; one tap counts and saves the meat, swaps the sprite, blocks the drag, switches the restart button 6 s on
    public void HandTapInTheWindowCountsTheMeatOnce()
    {
        Open(4, level =>
        {
            Mouth(level);
            HandMove hand = Hand<HandMove>(level);
            hand._move1 = Point(level, "p1", 1, 2);
            hand._move2 = Point(level, "p2", -1, 2);
            hand._move_pro = new Transform[0];
            Scenes.Ui("window", level, typeof(BoxCollider2D), typeof(rhythmControl)).GetComponent<rhythmControl>().image = Scenes.Ui("tapHint", level);
        });
        GameObject window = Live("window"), hint = Live("tapHint"), hand = define.control[1];
        Collider2D chain = Live("chain 6").GetComponent<Collider2D>();
        // Entering the window with chain 6 switches on the hand collider and the hint, and leaving
        // switches both off.
        window.SendMessage("OnTriggerEnter2D", chain);
        Assert.True(hand.GetComponent<BoxCollider2D>().enabled && hint.activeSelf);
        window.SendMessage("OnTriggerExit2D", chain);
        Assert.False(hand.GetComponent<BoxCollider2D>().enabled || hint.activeSelf);
        // A tap outside the window counts nothing.
        hand.GetComponent<HandMove>().OnPointerDown(null);
        Assert.Equal(0, _meat());
        window.SendMessage("OnTriggerEnter2D", chain);
        // Two taps in one window count one piece of meat, and the profile on disk also reads 1.
        hand.GetComponent<HandMove>().OnPointerDown(null);
        hand.GetComponent<HandMove>().OnPointerDown(null);
        Assert.Equal(1, _meat());
        Assert.Equal(1, Convert.ToInt32(Saved()["TheAmountOfMeat"]));
        Assert.Equal("00001", HandSprite());
        Vector3 at = define.control[0].transform.position;
        // After the counted tap the mouth is blocked: a drag to the screen origin leaves it in
        // place.
        Drag(define.control[0], new Vector3(0, 0, 0));
        Assert.Equal(at, define.control[0].transform.position);
        Animator restart = define.restartObj.GetComponent<Animator>();
        // Restart's animator is not yet set 5.5 s after the drag. After 0.6 s more, bool1 is on
        // and bool2 off.
        Engine.RunFor(5.5f);
        Assert.False(restart.GetBool("bool1"));
        Engine.RunFor(0.6f);
        Assert.True(restart.GetBool("bool1") && !restart.GetBool("bool2"));
        Assert.Empty(Engine.Exceptions);
    }

    static int _meat() => define._playerCache._playerData.TheAmountOfMeat;

    [Fact] // A multi-point hand goes to each waypoint in turn
    public void HandRouteVisitsEachWaypoint()
    {
        Open(4, level =>
        {
            HandMove hand = Hand<HandMove>(level);
            // With Moves false, the waypoint list is the only motion.
            hand.Moves = false;
            hand._move_pro = new[] { Point(level, "w0", 0, 0), Point(level, "w1", 1, 0), Point(level, "w2", 2, 0) };
        });
        Transform hand = define.control[1].transform;
        // Each second the hand reaches the next waypoint, x 0, 1, 2 and then 0 again, compared to
        // two decimal places.
        foreach (float x in new[] { 0f, 1, 2, 0 })
        {
            Engine.RunFor(1);
            Assert.Equal(x, hand.position.x, 2);
        }
        Assert.Empty(Engine.Exceptions);
    }

    [Fact] // Level 2: rhythmControl1 hands input from mouth to hand, HandWay stays put, testway4 taps for it
    public void LevelTwoStretchEndsAtTheHandAndTheTapPadCounts()
    {
        Open(2, level =>
        {
            Mouth(level);
            HandWay hand = Hand<HandWay>(level);
            hand._move1 = Point(level, "p1", 1, 2);
            hand._move2 = Point(level, "p2", -1, 2);
            Scenes.Ui("stretch", level, typeof(BoxCollider2D), typeof(rhythmControl1)).GetComponent<rhythmControl1>().pos = Point(level, "end", 0, -3).gameObject;
            Scenes.Ui("pad", level, typeof(BoxCollider2D), typeof(testway4));
        });
        // Level 2 starts with hint images[0] on and images[1] and images1[0] off.
        Assert.True(define.images[0].activeSelf);
        Assert.False(define.images[1].activeSelf || define.images1[0].activeSelf);
        Engine.RunFor(4.1f);
        // HandWay leaves the hand at the origin, not at p1 or p2, after 4.1 s.
        Assert.Equal(Vector3.zero, define.control[1].transform.position);
        // The stretch window gets the collider of the child "Mouth", not the rope.
        Live("stretch").SendMessage("OnTriggerEnter2D", Live("Mouth").GetComponent<Collider2D>());
        // The mouth jumps to "end" at (0, -3, 0), and input passes to the hand. The mouth collider
        // and images[0] go off; the hand collider and images[1] come on.
        Assert.Equal(new Vector3(0, -3, 0), define.control[0].transform.position);
        Assert.False(define.control[0].GetComponent<BoxCollider>().enabled || define.images[0].activeSelf);
        Assert.True(define.control[1].GetComponent<BoxCollider2D>().enabled && define.images[1].activeSelf);
        // A tap on the pad counts the meat, hides images[1] and swaps the hand sprite.
        Live("pad").GetComponent<testway4>().OnPointerDown(null);
        Assert.Equal(1, _meat());
        Assert.False(define.images[1].activeSelf);
        Assert.Equal("00001", HandSprite());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact] // Level 3: rhythmControl2 and HandWay with intImage 1 (hand slides to the first spot), then a restart past the first hint gives intImage 2
    public void LevelThreeHandFollowsIntImage()
    {
        // intImage is set before Open, so HandWay sees 1 when the level starts.
        define.intImage = 1;
        GameManager gm = Open(3, level =>
        {
            Mouth(level);
            HandWay hand = Hand<HandWay>(level);
            hand._move1 = Point(level, "p1", 1, 2);
            hand._move2 = Point(level, "p2", -1, 2);
            Scenes.Ui("stretch", level, typeof(BoxCollider2D), typeof(rhythmControl2)).GetComponent<rhythmControl2>().pos = Point(level, "end", 0, -3).gameObject;
        });
        Assert.True(define.images1[0].activeSelf && !define.images1[1].activeSelf);
        Engine.RunFor(4.1f);
        Assert.Same(gm.MouthAnimator[1], Live("Mouth").GetComponent<Animator>().runtimeAnimatorController);
        // With intImage 1 the hand slides to p1 (1, 2, 0) and is frozen there.
        Assert.Equal(new Vector3(1, 2, 0), define.control[1].transform.position);
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, define.control[1].GetComponent<Rigidbody2D>().constraints);
        Live("stretch").SendMessage("OnTriggerEnter2D", Live("Mouth").GetComponent<Collider2D>());
        // The stretch switches images1 from the first step to the second and opens the hand.
        Assert.True(define.images1[1].activeSelf && define.control[1].GetComponent<BoxCollider2D>().enabled);
        // The tap moves the hint on to images1[2].
        define.control[1].GetComponent<HandWay>().OnPointerDown(null);
        Assert.True(define.images1[2].activeSelf && !define.images1[1].activeSelf);
        // A restart after that tap raises intImage to 2. The hand's collider is on from the start,
        // and the hand slides to p2 (-1, 2, 0).
        Object.FindObjectOfType<NewSetWay>().Restart.onClick.Invoke();
        Engine.Step();
        Assert.Equal(2, define.intImage);
        Assert.False(define.images1[1].activeSelf || define.images1[2].activeSelf);
        Assert.True(define.control[1].GetComponent<BoxCollider2D>().enabled);
        Engine.RunFor(4.1f);
        Assert.Equal(new Vector3(-1, 2, 0), define.control[1].transform.position);
        Assert.Empty(Engine.Exceptions);
    }
}
