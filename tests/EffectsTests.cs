/*
 * Checks the game's hover, tool, effect, hazard, spawner and block behaviours with nothing drawn.
 * Each test builds objects with Scenes.Ui, attaches the component under test and moves time on
 * with Engine.Step or Engine.RunFor. It then asserts on state the stubs keep in place of drawing:
 * Image alpha, Text strings, activeSelf, child counts and GUI.drawnLabel. Tests that need the
 * running game call StartMain first and reach it through GameManager and define. Several tests end
 * by asserting that Engine.Exceptions is empty, so a component that throws inside a frame fails
 * them even when its visible state looks right.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Mode = ObjectWinAndHideDisplay.WinAndHideDisplay;

public class EffectsTests : GameTest
{
    static GameObject Ui(string name, Transform parent = null, params Type[] t) => Scenes.Ui(name, parent, t);
    /// <summary>
    /// Returns n children named o0, o1 and so on under parent, in creation order, each set active
    /// or inactive as asked; the activeSelf arrays below are compared in that order.
    /// </summary>
    static GameObject[] Kids(Transform parent, int n, bool active = true) =>
        Enumerable.Range(0, n).Select(i => { GameObject g = Ui("o" + i, parent); g.SetActive(active); return g; }).ToArray();
    /// <summary>
    /// Opacity stands in for visibility here, since the stub Graphic only stores its colour.
    /// </summary>
    static float Alpha(GameObject g) => g.GetComponent<Image>().color.a;
    static PointerEventData Pointer => new PointerEventData(null);
    /// <summary>
    /// For example, Black("Play") gives &lt;color=#000000&gt;Play&lt;/color&gt;, the text a hovered
    /// label is expected to show.
    /// </summary>
    static string Black(string t) => "<color=#000000>" + t + "</color>";

    /// <summary>
    /// Each caption becomes a child Text whose text equals its name, so a recolour shows up as that
    /// name wrapped in a colour tag.
    /// </summary>
    static GameObject HoverButton(Transform parent, Sprite highlighted, params string[] texts)
    {
        GameObject b = Ui("button", parent, typeof(Button), typeof(EventTrigger));
        b.GetComponent<Button>().spriteState = new SpriteState { highlightedSprite = highlighted };
        foreach (string t in texts)
            new GameObject(t, typeof(RectTransform), typeof(Text)).transform.SetParent(b.transform, false);
        foreach (Text t in b.GetComponentsInChildren<Text>()) t.text = t.name;
        return b;
    }

    // Hover buttons recolour their texts, keep the selected look, draw distinct IDs and leave the game's random sequence as it was.
    [Fact]
    public void HoverButtonsRecolourTextsAndKeepSelection()
    {
        GameManager gm = StartMain();
        Sprite hi = define.ChangeToSprite(new Texture2D(4, 4));
        GameObject a = HoverButton(gm.MainUI.transform, hi, "Play");
        Sprite normal = a.GetComponent<Image>().sprite;
        gradualTextButton ga = a.AddComponent<gradualTextButton>();
        Text label = a.GetComponentInChildren<Text>();
        EventTrigger ta = a.GetComponent<EventTrigger>();
        // Entering turns the label black and leaving wraps it in white, so the plain caption
        // survives inside the tag.
        ta.OnPointerEnter(Pointer);
        Assert.Equal(Black("Play"), label.text);
        ta.OnPointerExit(Pointer);
        Assert.Equal("<color=#FFFFFF>Play</color>", label.text);
        // The Selectable stub starts in Automatic mode, so None here shows that adding
        // gradualTextButton turned navigation off.
        Assert.Equal(Navigation.Mode.None, a.GetComponent<Button>().navigation.mode);
        // While selected, a pointer exit must keep the black text and the highlighted sprite;
        // deselecting then restores white text and the sprite the Image had before.
        ga.SetStateSelect(true);
        ta.OnPointerExit(Pointer);
        Assert.Equal(Black("Play"), label.text);
        Assert.Same(hi, a.GetComponent<Image>().sprite);
        ga.SetStateSelect(false);
        Assert.Equal("<color=#FFFFFF>Play</color>", label.text);
        Assert.Same(normal, a.GetComponent<Image>().sprite);

        GameObject b = HoverButton(gm.MainUI.transform, hi, "A", "B");
        functionManagement fb = b.AddComponent<functionManagement>();
        // Seeding with 7 gives the next draw; after reseeding, initUIWithTextList runs, and the
        // following draw must still equal it, so the component may not advance the shared
        // UnityEngine.Random sequence.
        UnityEngine.Random.InitState(7);
        int next = UnityEngine.Random.Range(0, 50000);
        UnityEngine.Random.InitState(7);
        fb.initUIWithTextList();
        Assert.Equal(next, UnityEngine.Random.Range(0, 50000));
        b.GetComponent<EventTrigger>().OnPointerEnter(Pointer);
        // Both captions turn black together, in child order.
        Assert.Equal(new[] { Black("A"), Black("B") }, b.GetComponentsInChildren<Text>().Select(t => t.text));
        Assert.NotEqual(ga.ID, fb.ID);
        Assert.Empty(Engine.Exceptions);
    }

    // The tool button slides out on hover, back after 4 s, and hides behind its panel.
    [Fact]
    public void ToolButtonSlidesOutAndBack()
    {
        GameObject tool = Ui("tool", null, typeof(Animator));
        GameObject btn = Ui("btn", tool.transform, typeof(Button), typeof(EventTrigger));
        mainTool mt = Scenes.Wire(tool.AddComponent<mainTool>(), 2);
        mt.toolPanel.SetActive(false);
        Engine.Step();
        // Hovering again at 2 s restarts the 4 s return. At 5.9 s the tool is still out at x 50,
        // which a timer counting from the first hover would not allow. At 6.8 s, 4.8 s after the
        // second hover, it is back at 0.
        btn.GetComponent<EventTrigger>().OnPointerEnter(Pointer);
        Engine.RunFor(2);
        btn.GetComponent<EventTrigger>().OnPointerEnter(Pointer);
        Engine.RunFor(3.9f);
        Assert.Equal(50, tool.transform.position.x);
        Engine.RunFor(0.9f);
        Assert.Equal(0, tool.transform.position.x);

        // Opening the panel hides the button and CamResPanel within 0.7 s, and ToolOutAnimation
        // shows both again at once.
        mt.FunctionClick();
        Assert.True(mt.toolPanel.activeSelf);
        Engine.RunFor(0.7f);
        Assert.False(btn.activeSelf || mt.CamResPanel.activeSelf);
        mt.ToolOutAnimation();
        Assert.True(btn.activeSelf && mt.CamResPanel.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    // The FPS label shows the frame rate, coloured by it.
    [Theory]
    [InlineData(60, "FPS: 60.00", 0f, 1f)]
    [InlineData(40, "FPS: 40.00", 1f, 1f)]
    [InlineData(26, "FPS: 26.00", 1f, 0f)]
    public void FpsLabelShowsTheRateInItsColour(int fps, string text, float red, float green)
    {
        Ui("fps", null, typeof(FPSCounter));
        // Steps of 1/fps seconds, such as 1/60, hold the rate steady for 2.5 s; the cases expect
        // green at 60, yellow at 40 and red at 26.
        Engine.RunFor(2.5f, 1f / fps);
        Assert.Equal(text, GUI.drawnLabel);
        Assert.Equal(new Color(red, green, 0f), GUI.drawnLabelColor);
    }

    // A small background grows to cover the screen, evenly or in height only.
    [Fact]
    public void BackgroundGrowsToCoverTheScreen()
    {
        GameManager gm = StartMain();
        GameObject both = Ui("bg", gm.MainUI.transform), tall = Ui("bg1", gm.MainUI.transform);
        // Both start at 540 x 960. Even growth doubles both sides to 1080 x 1920, while
        // height-only growth (allxyOrOnlyy false) keeps the width at 540.
        both.GetComponent<RectTransform>().sizeDelta = tall.GetComponent<RectTransform>().sizeDelta = new Vector2(540, 960);
        both.AddComponent<bgGroundAdaptive>();
        tall.AddComponent<bgGroundAdaptive>().allxyOrOnlyy = false;
        Engine.Step();
        Assert.Equal(new Vector2(1080, 1920), both.GetComponent<RectTransform>().sizeDelta);
        Assert.Equal(new Vector2(540, 1920), tall.GetComponent<RectTransform>().sizeDelta);
    }

    // The title shows the logo it is given.
    [Fact]
    public void CompanyTitleShowsTheGivenLogo()
    {
        GameObject title = Ui("title", null, typeof(companyTitle));
        Sprite own = title.GetComponent<Image>().sprite = define.ChangeToSprite(new Texture2D(4, 4));
        // Without arguments initImage keeps the sprite already set; with spriteID "0" it swaps in
        // a sprite named Title_0.
        title.GetComponent<companyTitle>().initImage();
        Assert.Same(own, title.GetComponent<Image>().sprite);
        title.GetComponent<companyTitle>().initImage(new Hashtable { { "spriteID", "0" } });
        Assert.Equal("Title_0", title.GetComponent<Image>().sprite.name);
    }

    // LevelToJudge shows one of its two objects by the flag.
    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void LevelToJudgeShowsOneOfTwo(int flag)
    {
        // GameManager.LevelToJudgeInt is static, so it is set before the first step and put back
        // to 0 at the end for the tests that follow.
        GameManager.LevelToJudgeInt = flag;
        GameObject host = Ui("judge");
        host.AddComponent<LevelToJudge>().obj = Kids(host.transform, 2);
        Engine.Step();
        // Flag 0 shows only the second object and flag 1 only the first.
        Assert.Equal(new[] { flag != 0, flag == 0 }, host.GetComponent<LevelToJudge>().obj.Select(o => o.activeSelf));
        GameManager.LevelToJudgeInt = 0;
    }

    // RemoveSelf and bubbleExcel (after 10 s) remove their objects.
    [Fact]
    public void ObjectsRemoveThemselves()
    {
        GameObject a = Ui("a", null, typeof(RemoveSelf)), b = Ui("b", null, typeof(bubbleExcel));
        Engine.Step();
        a.GetComponent<RemoveSelf>().Removeself();
        Engine.RunFor(9.9f);
        // The == here is Unity's overload, true once an object is destroyed: RemoveSelf's object
        // is gone within 9.9 s, and bubbleExcel's survives 9.9 s and is gone by 10.1 s.
        Assert.True(a == null);
        Assert.False(b == null);
        Engine.RunFor(0.2f);
        Assert.True(b == null);
    }

    // Fireworks light their three shells at 0, 0.3 and 0.6 s.
    [Fact]
    public void FireworksLightInTurn()
    {
        Fireworks f = Ui("fireworks").AddComponent<Fireworks>();
        GameObject[] shells = f.obj = Kids(f.transform, 3, false);
        Engine.Step();
        f.WayFireworks();
        // Samples fall just after each lighting time, at 0.32 s and 0.62 s, so the frame step
        // cannot land them early.
        Assert.Equal(new[] { true, false, false }, shells.Select(s => s.activeSelf));
        Engine.RunFor(0.32f);
        Assert.Equal(new[] { true, true, false }, shells.Select(s => s.activeSelf));
        Engine.RunFor(0.3f);
        Assert.All(shells, s => Assert.True(s.activeSelf));
    }

    // Alpha effects: flicker cycle, appear/vanish swap, fade and rope contact.
    [Fact]
    public void AlphaEffectsFadeOnTheirClock()
    {
        GameObject canvas = Ui("Canvas");
        // Each effect gets TimeToTisappear 1 and HideThe_speed 0.01; the timings asserted below
        // follow from these.
        GameObject Effect(Transform parent, Mode mode)
        {
            ObjectWinAndHideDisplay e = Ui(mode.ToString(), parent).AddComponent<ObjectWinAndHideDisplay>();
            e.Object = mode; e.TimeToTisappear = 1; e.HideThe_speed = 0.01f;
            return e.gameObject;
        }
        GameObject flicker = Effect(canvas.transform, Mode.Flickering), shown = Effect(canvas.transform, Mode.ShowHiddenFiles);
        Transform group = Ui("group", canvas.transform).transform;
        // second has no effect of its own, so summing its alpha with first's checks that
        // appearVanish drives the sibling too: the sum is 0 at start, 2 at 1.5 s and 0 at 2.5 s.
        GameObject first = Effect(group, Mode.appearVanish), second = Ui("second", group);
        GameObject touch = Ui("touch", shown.transform, typeof(WinAndHideDisplayWay));
        GameObject rope = Ui("rope"); rope.tag = "Level";
        Engine.Step();
        Assert.Equal(0f, Alpha(first) + Alpha(second));
        Engine.RunFor(1.5f);
        // At 1.5 s both flicker and ShowHiddenFiles have faded near 0; flicker is near 1 at 2.5 s
        // and near 0 again at 3.5 s.
        Assert.True(Alpha(flicker) < 0.05f && Alpha(shown) < 0.05f);
        Assert.Equal(2f, Alpha(first) + Alpha(second));
        Engine.RunFor(1f);
        Assert.True(Alpha(flicker) > 0.95f);
        Assert.Equal(0f, Alpha(first) + Alpha(second));
        Engine.RunFor(1f);
        Assert.True(Alpha(flicker) < 0.05f);
        // SendMessage calls the handler by name. Contact with the "Level"-tagged rope sets the
        // parent effect to 0.3 alpha, and leaving sets it to 0.
        touch.SendMessage("OnCollisionEnter2D", new Collision2D(rope));
        Assert.Equal(0.3f, Alpha(shown));
        touch.SendMessage("OnCollisionExit2D", new Collision2D(rope));
        Assert.Equal(0f, Alpha(shown));
        Assert.Empty(Engine.Exceptions);
    }

    // Tiles take a new faint tint every second.
    [Fact]
    public void TilesTakeANewFaintTintEachSecond()
    {
        RandomColorWay r = Ui("tiles").AddComponent<RandomColorWay>();
        GameObject[] tiles = r.OBJ = Kids(r.transform, 2);
        Engine.Step();
        Color[] before = tiles.Select(t => t.GetComponent<Image>().color).ToArray();
        // Each tile starts with alpha 0.12 and a colour of its own; Zip pairs each tile with its
        // earlier colour to check that every one changed after 1 s.
        Assert.All(before, c => Assert.Equal(0.12f, c.a));
        Assert.NotEqual(before[0], before[1]);
        Engine.RunFor(1f);
        Assert.All(tiles.Zip(before), p => Assert.NotEqual(p.Second, p.First.GetComponent<Image>().color));
    }

    // Lightning, light groups and laser beams blink on their clocks.
    [Fact]
    public void HazardsBlinkOnTheirClock()
    {
        GameObject root = Ui("level");
        lightning bolt = root.AddComponent<lightning>();
        bolt.lightningObj = Kids(root.transform, 2);
        bolt.lightningObj[1].SetActive(false);
        bolt.lightning_speet = 0.5f;
        Manager lights = Ui("lights", root.transform).AddComponent<Manager>();
        // Each group holds one object l whose child c has a CircleCollider2D and whose grandchild
        // sprite is what Lit checks; parent.parent climbs from sprite back to l.
        GameObject[] Light() => new[] { Ui("sprite", Ui("c", Ui("l", lights.transform).transform, typeof(CircleCollider2D)).transform).transform.parent.parent.gameObject };
        GameObject[][] groups = { lights.light1 = Light(), lights.light2 = Light(), lights.light3 = Light(), lights.light4 = Light() };
        lights.speed = 0.5f;
        laserWay lasers = Ui("lasers", root.transform).AddComponent<laserWay>();
        GameObject[] beams = lasers.Obj = Kids(lasers.transform, 4, false);
        // A group counts as lit when its collider radius is 0.435 and its sprite grandchild is
        // active.
        bool Lit(GameObject[] g) => g[0].GetComponentInChildren<CircleCollider2D>().radius == 0.435f && g[0].transform.GetChild(0).GetChild(0).gameObject.activeSelf;
        Engine.Step();
        // With lightning_speet 0.5 the two bolts swap on the first step and swap back by 0.6 s.
        Assert.Equal(new[] { false, true }, bolt.lightningObj.Select(o => o.activeSelf));
        Engine.RunFor(0.6f);
        Assert.Equal(new[] { true, false }, bolt.lightningObj.Select(o => o.activeSelf));
        // At 0.6 s groups 3 and 4 are lit and beam 1 is on. At 1.1 s groups 1 and 2 are lit and no
        // beam is on. At 2.1 s only beam 2 is on, and at 6.6 s beam 1 alone again.
        Assert.Equal(new[] { false, false, true, true }, groups.Select(Lit));
        Assert.Equal(new[] { true, false, false, false }, beams.Select(b => b.activeSelf));
        Engine.RunFor(0.5f);
        Assert.Equal(new[] { true, true, false, false }, groups.Select(Lit));
        Assert.DoesNotContain(beams, b => b.activeSelf);
        Engine.RunFor(1f);
        Assert.Equal(new[] { false, true, false, false }, beams.Select(b => b.activeSelf));
        Engine.RunFor(4.5f);
        Assert.Equal(new[] { true, false, false, false }, beams.Select(b => b.activeSelf));
        Assert.Empty(Engine.Exceptions);
    }

    // Lightning restarts the level at once, a laser after 2 s, without the title card.
    [Fact]
    public void HazardHitsRestartTheLevel()
    {
        GameManager gm = StartMain();
        // Opens a level through the notification; the assertions need only the level object it
        // leaves under LevelObj.
        define.PostNotification(kNotificationKeys.TheInterfaceConversion, new Hashtable { { "type", 103 }, { "type1", true } });
        Engine.Step();
        Transform level = gm.UIMain.LevelObj.GetComponent<LevelManager>().level.transform, first = level.GetChild(0);
        int strikes = define.failCount;
        // lightning's way replaces the level within one step and counts one failure. laserWay's
        // way1 leaves the level in place at 1.9 s and removes it by 2.1 s.
        Scenes.Wire(first.gameObject.AddComponent<lightning>(), 0).way();
        Engine.Step();
        // childCount 1 means a fresh level took the old one's place.
        Assert.True(first == null && level.childCount == 1);
        Assert.Equal(strikes + 1, define.failCount);
        Transform second = level.GetChild(0);
        Scenes.Wire(second.gameObject.AddComponent<laserWay>(), 0).way1();
        Engine.RunFor(1.9f);
        Assert.False(second == null);
        Engine.RunFor(0.2f);
        Assert.True(second == null && level.childCount == 1);
        Assert.Null(UnityEngine.Object.FindObjectOfType<ArticleLevel>());
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<NewSetWay>());
        Assert.Empty(Engine.Exceptions);
    }

    // generate drops one of its first four items every speed seconds.
    [Fact]
    public void GeneratorDropsItemsOnItsClock()
    {
        generate g = Ui("generate").AddComponent<generate>();
        g.obj = Kids(g.transform, 5, false);
        g.obj[4].name = "never";
        g.pos = Ui("pos", g.transform);
        g.speed = 0.5f;
        // Eleven drops in 5.05 s at 0.5 s spacing means one at the start and one at each 0.5 s up
        // to 5.0 s.
        Engine.RunFor(5.05f);
        Assert.Equal(11, g.pos.transform.childCount);
        // Skip(1) leaves out pos itself, which GetComponentsInChildren includes. Instantiated
        // copies keep their template's name as a prefix, so this shows nothing from obj[4] was
        // dropped.
        Assert.DoesNotContain(g.pos.GetComponentsInChildren<Transform>().Skip(1), t => t.name.StartsWith("never"));
    }

    // Produce drops 15/30/50 items by meat, one per 0.2 s, at the templates' places.
    [Theory]
    [InlineData(50, 15)]
    [InlineData(51, 30)]
    [InlineData(101, 50)]
    public void ProduceDropsItemsByMeat(int meat, int count)
    {
        StartMain();
        define._playerCache._playerData.TheAmountOfMeat = meat;
        Produce p = Ui("produce").AddComponent<Produce>();
        p.obj = Kids(p.transform, 3, false);
        p.objs = Kids(p.transform, 3);
        for (int i = 0; i < 3; i++) p.obj[i].transform.position = new Vector3(i, 5, 0);
        // For 15 items, 2.75 s gives 14 drops and 2.95 s gives 15, matching drops at 0, 0.2, ...
        // 2.8 s.
        Engine.RunFor(0.2f * count - 0.25f);
        Assert.Equal(count - 1, p.objs.Sum(o => o.transform.childCount));
        Engine.RunFor(0.2f);
        Assert.Equal(count, p.objs.Sum(o => o.transform.childCount));
        // Each copy sits at its template's place, (i, 5, 0), under the matching objs holder.
        for (int i = 0; i < 3; i++)
            Assert.All(p.objs[i].GetComponentsInChildren<Transform>().Skip(1), t => Assert.Equal(new Vector3(i, 5, 0), t.position));
    }

    // Bubbles spawn, drift and grow, slow the rope at chain 6, pop on spikes, leave the view.
    [Fact]
    public void BubblesDriftSlowTheRopeAndPop()
    {
        GameManager gm = StartMain();
        Transform level = Ui("level", gm.MainUI.transform).transform;
        createBubble spawner = level.gameObject.AddComponent<createBubble>();
        GameObject bubble = Ui("bubble", level, typeof(CircleCollider2D), typeof(Bubble));
        bubble.tag = "X";
        Bubble b = bubble.GetComponent<Bubble>();
        // The copy's scale should grow from 0.5 to the scale field's 1 by 1.95 s, checked to three
        // decimals.
        b.m_speed = b.scale = 1; b.scale_speed = 0.1f;
        bubble.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        GameObject goal = Ui("goal", level);
        Ui("target", goal.transform).transform.position = new Vector3(3, 0, 0);
        bubble.SetActive(false); goal.SetActive(false);
        spawner.data = new[] { bubble, goal };
        spawner.pos = Ui("pos", level);
        spawner.createe_speed = 1;
        Engine.RunFor(1.05f);
        Assert.Equal(2, spawner.pos.transform.childCount);
        Transform copy = spawner.pos.transform.GetChild(0);
        Engine.RunFor(0.9f);
        // By 1.95 s the copy has moved past x 1 but has not reached the target at x 3.
        Assert.True(copy.position.x > 1 && copy.position.x < 3);
        Assert.Equal(1f, copy.localScale.x, 3);

        GameObject rope = Ui("rope", level);
        // The chains are named chain 5 and chain 6. Touching chain 5 leaves both drags at 0,
        // touching chain 6 sets both to 4, and leaving chain 6 sets both back to 0.
        GameObject[] chains = Enumerable.Range(5, 2).Select(i => Ui("chain " + i, rope.transform, typeof(Rigidbody2D))).ToArray();
        foreach (GameObject c in chains) c.tag = "Level";
        float[] Drags() => chains.Select(c => c.GetComponent<Rigidbody2D>().drag).ToArray();
        copy.SendMessage("OnTriggerEnter2D", chains[0].AddComponent<BoxCollider2D>());
        Assert.Equal(new[] { 0f, 0f }, Drags());
        copy.SendMessage("OnTriggerEnter2D", chains[1].AddComponent<BoxCollider2D>());
        Assert.Equal(new[] { 4f, 4f }, Drags());
        copy.SendMessage("OnTriggerExit2D", chains[1].GetComponent<BoxCollider2D>());
        Assert.Equal(new[] { 0f, 0f }, Drags());

        GameObject spike = Ui("spike", level, typeof(BubbleWay));
        Engine.Step();
        // A spike hit disables the bubble's collider, swaps its sprite for gm._sp and destroys it
        // within 0.1 s.
        spike.SendMessage("OnTriggerEnter2D", copy.GetComponent<CircleCollider2D>());
        Assert.False(copy.GetComponent<CircleCollider2D>().enabled);
        Assert.Same(gm._sp, copy.GetComponent<Image>().sprite);
        Engine.RunFor(0.1f);
        Assert.True(copy == null);

        // A copy moved to x 100 is destroyed after one step.
        Transform late = spawner.pos.transform.GetChild(spawner.pos.transform.childCount - 2);
        late.position = new Vector3(100, 0, 0);
        Engine.Step();
        Assert.True(late == null);
        Assert.Empty(Engine.Exceptions);
    }

    // A bubble group grows 50 bubbles to 0.15-0.3.
    [Fact]
    public void BubbleGroupGrowsFiftyBubbles()
    {
        GameObject template = Ui("bubble"), group = Ui("group");
        template.SetActive(false);
        template.transform.localScale = Vector3.zero;
        group.AddComponent<BubbleGroup>().Obj = template;
        // After 40 s there are 50 bubbles, each scaled 0.15 to 0.31 and placed in x -2 to 2 and y
        // -1 to 3; the 0.31 bound leaves room for float error above 0.3.
        Engine.RunFor(40f);
        Transform[] bubbles = group.GetComponentsInChildren<Transform>().Skip(1).ToArray();
        Assert.Equal(50, bubbles.Length);
        Assert.All(bubbles, t => Assert.InRange(t.localScale.x, 0.15f, 0.31f));
        Assert.All(bubbles, t => Assert.True(t.position.x >= -2 && t.position.x < 2 && t.position.y >= -1 && t.position.y < 3));
    }

    // Blocks break on their tap count and take their box or themselves.
    [Fact]
    public void BlocksBreakOnTheirTapCount()
    {
        GameManager gm = StartMain();
        GameObject numbered = Ui("7", gm.MainUI.transform), box = Ui("box", gm.MainUI.transform);
        CubeUnit Block(string name, Transform parent) => Ui(name, parent, typeof(BoxCollider2D), typeof(CubeUnit)).GetComponent<CubeUnit>();
        CubeUnit wood = Block("woodBrick_1", numbered.transform), ice = Block("iceBlock_1", numbered.transform);
        CubeUnit elastic = Block("ElasticBlock_1", numbered.transform), stone = Block("dryStone_1", box.transform);
        // After one step the collider takes the RectTransform's size, 80 x 40.
        wood.rectTrans.sizeDelta = new Vector2(80, 40);
        Engine.Step();
        Assert.Equal(new Vector2(80, 40), wood.GetComponent<BoxCollider2D>().size);
        // Each batch of taps ends with a step so that any destruction shows before the checks.
        void Tap(CubeUnit c, int n) { for (int i = 0; i < n; i++) c.OnPointerClick(Pointer); Engine.Step(); }
        // Wood breaks on 1 tap, ice on 2, and elastic survives 5. The stone under box survives 3
        // taps and on the 4th destroys box, while the parent named 7 stays.
        Tap(wood, 1); Tap(ice, 1); Tap(elastic, 5);
        Assert.True(wood == null);
        Assert.False(ice == null || elastic == null);
        Tap(ice, 1);
        Assert.True(ice == null);
        Tap(stone, 3);
        Assert.False(box == null);
        Tap(stone, 1);
        Assert.True(box == null);
        Assert.False(numbered == null);
        Assert.Empty(Engine.Exceptions);
    }

    // The scene's Spin starts the deep-link session.
    [Fact]
    public void SpinStartsTheDeepLinkSession()
    {
        StartMain();
        // Starting the main scene makes exactly one Branch call, initSession.
        Assert.Equal(new[] { "initSession" }, Branch.Calls);
    }
}
