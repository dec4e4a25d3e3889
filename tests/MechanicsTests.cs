/*
 * Exercises level mechanics one component at a time, either on bare GameObjects or inside a
 * freshly opened level 1. Unity physics messages are delivered directly with SendMessage, and
 * simulated time is advanced with the test engine. Go creates and parents objects. Seg adds a
 * Rigidbody2D and CircleCollider2D plus a tag, and the tests use "Level" segments as rope contact
 * and "Wall" ones as contact that must be ignored. Rope builds a seven-segment rope that tests
 * address by child index. Level must run before any use of gm, because it assigns that field.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MechanicsTests : GameTest
{
    static GameObject Go(string name, Transform parent = null, params Type[] types)
    {
        GameObject g = new GameObject(name, types);
        if (parent != null) g.transform.SetParent(parent, false);
        return g;
    }

    static GameObject Seg(string name, Transform parent = null, string tag = "Level")
    {
        GameObject g = Go(name, parent, typeof(Rigidbody2D), typeof(CircleCollider2D));
        g.tag = tag;
        return g;
    }

    /// <summary>
    /// Passes the other object's Collider2D as the message argument, the form that trigger
    /// callbacks take.
    /// </summary>
    static void Trigger(GameObject target, GameObject other, string message = "OnTriggerEnter2D") => target.SendMessage(message, other.GetComponent<Collider2D>());
    /// <summary>
    /// Wraps the other object in a new Collision2D, the form that collision callbacks take.
    /// </summary>
    static void Collide(GameObject target, GameObject other, string message = "OnCollisionEnter2D") => target.SendMessage(message, new Collision2D(other));
    static GameObject Ch(GameObject g, int i) => g.transform.GetChild(i).gameObject;
    static GameObject Wall() => Seg("wall", null, "Wall");
    /// <summary>
    /// Set only by Level(). Tests that never call it must not read it.
    /// </summary>
    GameManager gm;

    /// <summary>Level 1 opened as the game opens it; content goes under its instance.</summary>
    GameObject Level()
    {
        gm = StartMain();
        // Type 103 with type1 opens the recorded level, as the start button does. The following
        // Step lets the level instance be created before its container is read.
        define.PostNotification(kNotificationKeys.TheInterfaceConversion, new Hashtable { { "type", 103 }, { "type1", true } });
        Engine.Step();
        return Ch(gm.UIMain.LevelObj.GetComponent<LevelManager>().level, 0);
    }

    /// <summary>Seven "Level" segments drawn by UseLineRenderer, each holding a hidden a/b pair.</summary>
    static GameObject Rope(Transform parent)
    {
        // Uses the rope_0 material, whose name the cooking and water tests check.
        GameObject rope = Go("rope", parent, typeof(LineRenderer), typeof(UseLineRenderer));
        rope.GetComponent<UseLineRenderer>().ropeMaterial = (Material)Resources.Load("picture/getthecheesetosickbay/rope_0");
        for (int i = 0; i < 7; i++)
            Go("b", Go("a", Seg("chain " + i, rope.transform).transform).transform).SetActive(false);
        Ch(rope, 0).AddComponent<HingeJoint2D>();
        // The first segment carries the hinge, and the last carries a disabled spring that the dog
        // tests enable and read.
        Ch(rope, 6).AddComponent<SpringJoint2D>().enabled = false;
        return rope;
    }

    /// <summary>
    /// Counts mission begins. Each level load or reload adds one, which the trap test uses to
    /// detect the reload.
    /// </summary>
    static int Begins() => TDGAMission.Calls.Count(c => c.StartsWith("OnBegin:"));

    /// <summary>BulletWay fires at start; BulletWay2 and BulletWay1 take turns on armed hits; all bullets stop later.</summary>
    [Fact]
    public void BulletVolleysHomeAndTheTwoGatesTakeTurns()
    {
        GameObject field = Go("field"), box = Go("bullets", field.transform);
        BulletWay way = field.AddComponent<BulletWay>();
        // Sixteen bullets and sixteen targets. Target i sits at (i, i % 2 * 10), so even targets
        // lie on y 0 and odd ones on y 10.
        way._Bullet = new GameObject[16]; way._BulletObjS = new GameObject[16]; way.objs = new GameObject[4];
        for (int i = 0; i < 16; i++)
        {
            way._Bullet[i] = Go("b" + i, box.transform, typeof(Bullet));
            way._Bullet[i].GetComponent<Bullet>().Speed = 2;
            Go("light", way._Bullet[i].transform, typeof(Image)).GetComponent<Image>().color = Color.clear;
            // Child 0 of each bullet is its light Image, starting clear. Child 1 is an "X"-tagged
            // hit segment that the hit function hands to the gates.
            Seg("hit", way._Bullet[i].transform, "X");
            way._BulletObjS[i] = Go("s" + i, field.transform);
            way._BulletObjS[i].transform.position = new Vector3(i, i % 2 * 10, 0);
        }
        for (int i = 0; i < 4; i++) way.objs[i] = Go("o" + i, field.transform);
        GameObject gate1 = Go("gate1", field.transform, typeof(BulletWay1)), gate2 = Go("gate2", field.transform, typeof(BulletWay2));
        Func<int, Vector3> at = i => way._Bullet[i].transform.position;
        Func<int, float> light = i => way._Bullet[i].transform.GetChild(0).GetComponent<Image>().color.a;
        Func<int, GameObject> hit = i => Ch(way._Bullet[i], 1);
        Engine.Step();

        // After one frame, bullets 8 and 9 sit on two different even targets at x of 4 or more.
        // Bullets 14 and 15 share their positions, and bullet 0 is still at the origin.
        Assert.True(at(8).y == 0 && at(8).x >= 4 && at(8).x % 2 == 0 && at(9).y == 0 && at(9).x % 2 == 0 && at(8) != at(9));
        Assert.True(at(8) == at(14) && at(9) == at(15) && at(0) == Vector3.zero);
        Vector3 start8 = at(8);
        Engine.RunFor(1);
        // At speed 2, bullet 8 gets more than 1.5 closer to target 1 in one second, while bullet
        // 14 stays put.
        Assert.True(Vector3.Distance(start8, way._BulletObjS[1].transform.position) - Vector3.Distance(at(8), way._BulletObjS[1].transform.position) > 1.5f);
        Assert.Equal(start8, at(14));

        // Gate 1 lights nothing first. Gate 2 then lights bullet 0 and moves 0 and 6 to one odd
        // target, and 1 and 7 to another. A second gate 2 hit does nothing until gate 1 has taken
        // its turn.
        Trigger(gate1, hit(3));
        Assert.Equal(0, light(3));
        Trigger(gate2, hit(0));
        Assert.True(light(0) == 1 && at(0).y == 10 && at(0).x % 2 == 1 && at(0) == at(6) && at(1) == at(7));
        Trigger(gate2, hit(5));
        Assert.Equal(0, light(5));
        Trigger(gate1, hit(2));
        Assert.True(light(2) == 1 && at(8).y == 0 && at(8) == at(14));
        Trigger(gate2, hit(4));
        Assert.Equal(1, light(4));

        // By 8 s every bullet has stopped, so positions taken one second apart are equal.
        Engine.RunFor(8);
        Vector3[] still = way._Bullet.Select(b => b.transform.position).ToArray();
        Engine.RunFor(1);
        Assert.Equal(still, way._Bullet.Select(b => b.transform.position).ToArray());
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>CollisionDetection and PaperDrop release their spring joint after their delays on a Level touch.</summary>
    [Fact]
    public void ALevelTouchReleasesTheSpringJointAfterItsDelay()
    {
        GameObject paper = Go("paper"), seg = Seg("chain"), wall = Wall();
        SpringJoint2D hang = Go("hang", paper.transform, typeof(SpringJoint2D)).GetComponent<SpringJoint2D>();
        // The sensor's grandparent is paper, which also holds the hang joint, and PaperDrop sits
        // on its own joint object.
        GameObject sensor = Go("sensor", Go("holder", paper.transform).transform, typeof(CollisionDetection));
        SpringJoint2D drop = Go("drop", null, typeof(SpringJoint2D), typeof(PaperDrop)).GetComponent<SpringJoint2D>();
        Engine.Step();
        Collide(sensor, wall); Trigger(drop.gameObject, wall);
        // Three seconds after Wall contacts, both joints are still enabled, so only Level contact
        // starts the delays.
        Engine.RunFor(3);
        Assert.True(hang.enabled && drop.enabled);
        Collide(sensor, seg); Trigger(drop.gameObject, seg);
        // PaperDrop lets go between 0.25 and 0.35 s. CollisionDetection lets go between 0.35 and
        // 2.05 s.
        Engine.RunFor(0.25f);
        Assert.True(drop.enabled);
        Engine.RunFor(0.1f);
        Assert.False(drop.enabled);
        Engine.RunFor(1.7f);
        Assert.False(hang.enabled);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>Map8/9/21 reveal their pieces 3/3/4 s after the rope enters; Map11/14/15 turn their gate's collider back on after 3.6 s.</summary>
    [Fact]
    public void MapPiecesActAfterTheirDelays()
    {
        GameObject seg = Seg("chain"), shown = Go("shown"), m8 = Go("m8", null, typeof(Map8)), m9 = Go("m9", null, typeof(BoxCollider2D), typeof(Map9)), m21 = Go("m21", null, typeof(CircleCollider2D), typeof(Map21));
        GameObject map9 = Go("map", m9.transform), map21 = Go("map", m21.transform);
        m8.GetComponent<Map8>().obj = shown;
        foreach (GameObject g in new[] { shown, map9, map21 }) g.SetActive(false);
        BoxCollider2D[] gates = Enumerable.Range(0, 3).Select(i => Go("g", null, typeof(BoxCollider2D)).GetComponent<BoxCollider2D>()).ToArray();
        // The Map15 hit sits two levels below its gate, while the Map11 and Map14 hits are direct
        // children of theirs.
        GameObject[] hits = { Go("h", gates[0].transform, typeof(Map11)), Go("h", gates[1].transform, typeof(Map14)), Go("h", Go("b", Go("a", gates[2].transform).transform).transform, typeof(Map15)) };
        foreach (BoxCollider2D g in gates) g.enabled = false;
        Engine.Step();
        // Wall contacts come first to show they start no timer.
        Trigger(m8, Wall()); Collide(hits[0], Wall());
        foreach (GameObject m in new[] { m8, m9, m21 }) Trigger(m, seg);
        foreach (GameObject h in hits) Collide(h, seg);
        // Map21 turns its own collider off on entry, before any delay.
        Assert.False(m21.GetComponent<CircleCollider2D>().enabled);
        Engine.RunFor(2.9f);
        // At 2.9 s nothing has happened yet. By 3.1 s Map8's object and Map9's map are shown and
        // Map9's collider is off.
        Assert.False(shown.activeSelf || map9.activeSelf || !m9.GetComponent<BoxCollider2D>().enabled);
        Engine.RunFor(0.2f);
        Assert.True(shown.activeSelf && map9.activeSelf && !m9.GetComponent<BoxCollider2D>().enabled);
        Assert.DoesNotContain(gates, g => g.enabled);
        // The gates come back on between 3.1 and 3.7 s. Map21's map appears between 3.7 and 4.1 s.
        Engine.RunFor(0.6f);
        Assert.True(gates.All(g => g.enabled) && !map21.activeSelf);
        Engine.RunFor(0.4f);
        Assert.True(map21.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>colliderWay frees its parent once; NewBehaviourScript1 turns off an "X" object's collider.</summary>
    [Fact]
    public void PiecesComeLooseOnFirstContact()
    {
        GameObject seg = Seg("chain"), rock = Go("rock"), x = Go("x", null, typeof(PolygonCollider2D)), other = Go("o", null, typeof(PolygonCollider2D));
        GameObject pin = Go("pin", rock.transform, typeof(PolygonCollider2D), typeof(colliderWay)), net = Go("net", null, typeof(NewBehaviourScript1));
        x.tag = "X"; other.tag = "Level";
        Engine.Step();
        // A Wall hit adds no body. Two Level hits add exactly one Rigidbody2D to the parent and
        // disable the pin's collider.
        Collide(pin, Wall());
        Assert.Null(rock.GetComponent<Rigidbody2D>());
        Collide(pin, seg); Collide(pin, seg);
        Assert.Single(rock.GetComponents<Rigidbody2D>());
        Assert.False(pin.GetComponent<PolygonCollider2D>().enabled);
        // Only the "X"-tagged object loses its collider; the "Level" one keeps it.
        Trigger(net, x); Trigger(net, other);
        Assert.True(!x.GetComponent<PolygonCollider2D>().enabled && other.GetComponent<PolygonCollider2D>().enabled);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>colliderWay4, animatioControl4 and cocoway remove their objects on contact.</summary>
    [Fact]
    public void ContactsRemoveTheirObjects()
    {
        GameObject seg = Seg("chain"), player = Seg("p", null, "player1"), one = Seg("1"), two = Seg("2");
        GameObject box = Go("box"), guard = Go("g", Go("a", box.transform).transform, typeof(colliderWay4));
        GameObject ball = Go("ball", null, typeof(animatioControl4)), coco = Go("coco", null, typeof(cocoway));
        Engine.Step();
        // Each contact here is the one its component ignores: Level for the guard, player1 for the
        // ball, and "2" for cocoway. The Step lets any Destroy take effect before the nulls are
        // checked.
        Collide(guard, seg); Collide(ball, player); Trigger(coco, two);
        Engine.Step();
        Assert.True(box != null && ball != null && two != null);
        // A player1 contact removes the guard together with its grandparent box. A Level contact
        // removes the ball, and cocoway removes the object named "1".
        Collide(guard, player); Collide(ball, seg); Trigger(coco, one);
        Engine.Step();
        Assert.True(box == null && guard == null && ball == null && one == null);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>A trap catching the rope freezes it, shows the catch and reloads the level without the title card.</summary>
    [Theory]
    [InlineData("colliderWay1")]
    [InlineData("colliderWay3")]
    [InlineData("laser")]
    [InlineData("magnetic")]
    public void ATrapCatchingTheRopeFreezesItAndReloadsTheLevel(string trap)
    {
        GameObject level = Level();
        GameObject rope = Rope(level.transform), holder = Go("holder", level.transform, typeof(Animator));
        // The laser trap sits under a beam, and laserWay on the holder lists that beam as its
        // object. The other traps hang directly under the holder.
        GameObject trapObj = Go("trap", trap == "laser" ? Go("beam", holder.transform).transform : holder.transform);
        // Resolves the component type by name from the Game assembly.
        trapObj.AddComponent(Type.GetType(trap + ", Game"));
        if (trap == "laser") holder.AddComponent<laserWay>().Obj = new[] { trapObj.transform.parent.gameObject };
        // The catch that should appear: segment 6's hidden grandchild for colliderWay1, segment
        // 5's for the rest.
        GameObject caught = Ch(Ch(Ch(rope, trap == "colliderWay1" ? 6 : 5), 0), 0);
        int map26 = GameManager.Map26;
        // The magnet needs 2.1 s to swing to 270 degrees before it can catch; the others wait 0.6
        // s.
        Engine.RunFor(trap == "magnetic" ? 2.1f : 0.6f);
        if (trap == "magnetic") Assert.Equal(270, trapObj.transform.eulerAngles.z, 1);
        string message = trap == "colliderWay1" ? "OnTriggerStay2D" : "OnTriggerEnter2D";
        // colliderWay1 works on stay messages and ignores segment 5, so its catch stays hidden
        // until segment 6 touches.
        if (trap == "colliderWay1") { Trigger(trapObj, Ch(rope, 5), message); Assert.False(caught.activeSelf); }
        Trigger(trapObj, Ch(rope, trap == "colliderWay1" ? 6 : 2), message);
        if (trap == "laser") Trigger(trapObj, Ch(rope, 3), message);
        Engine.RunFor(trap == "laser" ? 0.25f : 0.05f);
        Assert.True(caught.activeSelf);
        // Every rope body has positions frozen. colliderWay1 also stops the holder's animator.
        Assert.All(rope.GetComponentsInChildren<Rigidbody2D>(), b => Assert.Equal(RigidbodyConstraints2D.FreezePosition, b.constraints));
        if (trap == "colliderWay1") Assert.Equal(0, holder.GetComponent<Animator>().speed);
        // About 1.85 s after the catch the level is still there with one begin. By 2.15 s it is
        // destroyed, a second begin is recorded and no title card is shown.
        Engine.RunFor(1.8f);
        Assert.True(level != null && Begins() == 1);
        if (trap == "magnetic") Assert.Equal(270, trapObj.transform.eulerAngles.z, 1);
        Engine.RunFor(0.3f);
        Assert.True(level == null && Begins() == 2 && !define._maskLayer.GetComponentsInChildren<ArticleLevel>().Any());
        // Only colliderWay1 is checked to add one to the static GameManager.Map26.
        if (trap == "colliderWay1") Assert.Equal(map26 + 1, GameManager.Map26);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>collider3: music stopped; the first Level hit of the level plays cue 9, frees stone "1" and flickers the group.</summary>
    [Fact]
    public void TheFirstStoneHitFreesItAndFlickersTheGroup()
    {
        GameObject level = Level();
        gm.Music.Play();
        GameObject group = Go("stones", level.transform), seg = Seg("chain", level.transform);
        GameObject[] hits = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            // Stones are named "1" and "2", start fully frozen and conceal over 100 s, so a fade
            // cannot end within the test.
            GameObject stone = Go((i + 1).ToString(), group.transform, typeof(Image), typeof(Rigidbody2D), typeof(ObjectWinAndHideDisplay));
            stone.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            ObjectWinAndHideDisplay fade = stone.GetComponent<ObjectWinAndHideDisplay>();
            fade.Object = ObjectWinAndHideDisplay.WinAndHideDisplay.Conceal;
            fade.TimeToTisappear = 100;
            hits[i] = Go("hit", stone.transform, typeof(collider3));
            hits[i].GetComponent<collider3>().speed = 1;
        }
        Func<float> alpha = () => group.transform.GetChild(1).GetComponent<Image>().color.a;
        Engine.Step();
        // The first frame with collider3 present stops the music.
        Assert.False(gm.Music.isPlaying);
        Collide(hits[0], Wall());
        // A Wall hit plays nothing. The first Level hit plays cue 9, frees stone "1" and sets
        // stone "2"'s alpha to 0.
        Assert.Null(gm.Music.lastOneShot);
        Collide(hits[0], seg);
        Assert.Same(gm.Musics[9], gm.Music.lastOneShot);
        Assert.Equal(RigidbodyConstraints2D.None, group.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints);
        Assert.Equal(0, alpha());
        // A second hit, on the other stone, changes nothing. The alpha alone flickers to 1 at 1.05
        // s and back to 0 at 2.05 s, while stone "2" stays frozen.
        Collide(hits[1], seg);
        Assert.Equal(0, alpha());
        Engine.RunFor(1.05f);
        Assert.Equal(1, alpha());
        Engine.RunFor(1);
        Assert.Equal(0, alpha());
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, group.transform.GetChild(1).GetComponent<Rigidbody2D>().constraints);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>coralWay frees the named partners, coralWay1 the siblings by the Letter-Major-Minor rule.</summary>
    [Fact]
    public void CoralPiecesAreFreedByTheirNames()
    {
        GameObject seg = Seg("chain"), reef = Go("reef"), wall = Go("wall");
        // Reef children by index: 0 to 2 are "Image (8)" to "Image (10)", then "6", "7" and "8",
        // each carrying coralWay.
        foreach (string n in new[] { "Image (8)", "Image (9)", "Image (10)", "6", "7", "8" }) Seg(n, reef.transform, "Untagged").AddComponent<coralWay>();
        // Wall children by index: A-1-0, A-2-0, A-3-0, B-1-0, D-1-1, D-1-2, D-2-0, G-1-0-0, each
        // with a coralWay1 hit child.
        foreach (string n in new[] { "A-1-0", "A-2-0", "A-3-0", "B-1-0", "D-1-1", "D-1-2", "D-2-0", "G-1-0-0" }) Go("hit", Seg(n, wall.transform, "Untagged").transform, typeof(coralWay1));
        foreach (Rigidbody2D b in reef.GetComponentsInChildren<Rigidbody2D>().Concat(wall.GetComponentsInChildren<Rigidbody2D>())) b.constraints = RigidbodyConstraints2D.FreezeAll;
        // Lists, in child order, the children whose body is no longer frozen.
        Func<Transform, string> free = t => string.Join(",", t.Cast<Transform>().Where(c => c.GetComponent<Rigidbody2D>().constraints == RigidbodyConstraints2D.None).Select(c => c.name));
        Engine.Step();
        // Hitting "Image (10)" frees all three Image pieces, while hitting "6" frees only itself.
        Collide(Ch(reef, 2), seg);
        Assert.Equal("Image (8),Image (9),Image (10)", free(reef.transform));
        Collide(Ch(reef, 3), seg);
        Assert.Equal("Image (8),Image (9),Image (10),6", free(reef.transform));
        // The hit under A-2-0 frees A-2-0 and A-3-0 but not A-1-0 or B-1-0.
        Collide(Ch(Ch(wall, 1), 0), seg);
        Assert.Equal("A-2-0,A-3-0", free(wall.transform));
        // D-1-1 frees D-1-1 and D-1-2 but not D-2-0, and G-1-0-0 frees only itself.
        Collide(Ch(Ch(wall, 4), 0), seg);
        Collide(Ch(Ch(wall, 7), 0), seg);
        Assert.Equal("A-2-0,A-3-0,D-1-1,D-1-2,G-1-0-0", free(wall.transform));
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>portal and portal1 take the rope's "chain 6" once: rope hidden, an exit opened.</summary>
    [Fact]
    public void PortalsSendTheRopeToAnExit()
    {
        GameObject root = Go("level"), rope = Rope(root.transform), rope2 = Rope(root.transform), rope3 = Rope(root.transform);
        transmission gate = Go("portals", root.transform, typeof(transmission)).GetComponent<transmission>();
        GameObject inlet = Go("in", gate.transform, typeof(BoxCollider2D), typeof(portal)), box = Go("box", root.transform), outlet = Go("out", root.transform, typeof(portal1));
        gate.pos = new[] { Go("e0", gate.transform), Go("e1", gate.transform), Go("e2", gate.transform) };
        // All three exits and the outlet's box start inactive.
        foreach (GameObject g in gate.pos.Append(box)) g.SetActive(false);
        portal p = inlet.GetComponent<portal>();
        p.box = inlet.GetComponent<BoxCollider2D>();
        // p.data is given a value of 3 here; no assertion reads it.
        p.data = 3;
        outlet.GetComponent<portal1>().box = box;
        Engine.Step();
        // Segment 3 passes both portals without effect; only "chain 6" counts.
        Trigger(inlet, Ch(rope, 3));
        Trigger(outlet, Ch(rope3, 3));
        Assert.True(rope.activeSelf && rope3.activeSelf && !box.activeSelf);
        Trigger(inlet, Ch(rope, 6));
        Assert.True(!rope.activeSelf && !inlet.GetComponent<BoxCollider2D>().enabled);
        // The inlet hides the first rope, turns its own collider off and opens exactly one exit.
        Assert.Single(gate.pos, e => e.activeSelf);
        // A second rope entering the inlet is ignored, so the inlet acts once.
        Trigger(inlet, Ch(rope2, 6));
        Assert.True(rope2.activeSelf);
        Trigger(outlet, Ch(rope3, 6));
        Assert.True(!rope3.activeSelf && box.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>blackHole pulls a Level segment toward its centre.</summary>
    [Fact]
    public void TheBlackHolePullsTheRopeToItsCentre()
    {
        GameObject hole = Go("hole", null, typeof(blackHole)), seg = Seg("chain"), wall = Wall();
        // The hole sits at the origin and the segment at (3, 4).
        hole.GetComponent<blackHole>().moveSpeed = 10;
        seg.transform.position = new Vector3(3, 4, 0);
        Engine.Step();
        Trigger(hole, wall, "OnTriggerStay2D");
        Trigger(hole, seg, "OnTriggerStay2D");
        Trigger(hole, seg, "OnTriggerStay2D");
        Assert.Equal(Vector2.zero, wall.GetComponent<Rigidbody2D>().velocity);
        // After two stay messages the velocity is (-3, -4) scaled by 0.08, pointing at the centre.
        // The Wall body is left at rest.
        Assert.Equal(new Vector2(-0.24f, -0.32f), seg.GetComponent<Rigidbody2D>().velocity);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>testWay5 sets the hinge and skin; water drags, sounds, drifts the rope and stops the music after the exit.</summary>
    [Fact]
    public void WaterDragsAndDriftsTheRope()
    {
        GameObject level = Level();
        gm.Music.Play();
        GameObject rope = Rope(level.transform), seg = Ch(rope, 3);
        Go("tail", rope.transform, typeof(testWay5));
        resistance water = Go("water", level.transform, typeof(resistance)).GetComponent<resistance>();
        resistance1 sea = Go("sea", level.transform, typeof(resistance1)).GetComponent<resistance1>();
        water.ResistanceMove = sea.ResistanceMove = true;
        water.Move = 1; sea.Move = -1;
        Engine.Step();
        // testWay5's first frame puts segment 0's hinge in define.layDown, keeps the rope_0 skin
        // and stops the music.
        Assert.Same(rope.transform.GetChild(0).GetComponent<HingeJoint2D>(), define.layDown);
        Assert.Equal("rope_0", rope.GetComponent<LineRenderer>().material.name);
        Assert.False(gm.Music.isPlaying);
        gm.Music.Play();
        Trigger(water.gameObject, seg);
        // Entering the water sets drag 10 and plays cue 8. In the next second, with Move 1, the
        // last segment drifts to x 0.5.
        Assert.True(seg.GetComponent<Rigidbody2D>().drag == 10 && gm.Music.lastOneShot == gm.Musics[8]);
        Engine.RunFor(1);
        Assert.Equal(0.5f, Ch(rope, 6).transform.position.x, 3);
        Trigger(water.gameObject, seg, "OnTriggerExit2D");
        // After the exit, drag is 0 and music plays again at 0.9 s, but it is stopped by 1.1 s.
        // The drift does not continue.
        Engine.RunFor(0.9f);
        Assert.True(seg.GetComponent<Rigidbody2D>().drag == 0 && gm.Music.isPlaying);
        Assert.Equal(0.5f, Ch(rope, 6).transform.position.x, 3);
        Engine.RunFor(0.2f);
        Assert.False(gm.Music.isPlaying);
        Trigger(sea.gameObject, seg);
        Engine.RunFor(1);
        // With Move -1, one second in the sea moves the last segment left to between 0.5 - 50/85
        // and 0.5 - 50/114.
        Assert.InRange(Ch(rope, 6).transform.position.x, 0.5f - 50f / 85, 0.5f - 50f / 114);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>The first ball entered sets the wheel's direction; its speed grows, capped at 10, and turns it that many degrees a second.</summary>
    [Theory]
    [InlineData("1", 0.5f, 0.6275f)]
    [InlineData("2", 12f, -10f)]
    public void TheWheelSpinsTheWayItsFirstBallSays(string name, float speed, float angle)
    {
        GameObject wheel = Go("wheel", null, typeof(spinBallMain)), ball = Go(name, wheel.transform, typeof(spinBall)), other = Go(name == "1" ? "2" : "1", wheel.transform, typeof(spinBall));
        ball.GetComponent<spinBall>().spinBall_speed_data = speed;
        other.GetComponent<spinBall>().spinBall_speed_data = 5;
        Engine.RunFor(0.5f);
        // A Wall contact before any rope contact leaves the wheel unrotated.
        Trigger(ball, Wall());
        Engine.Step();
        Assert.Equal(Quaternion.identity, wheel.transform.rotation);
        Trigger(ball, Seg("chain"));
        // The second ball has speed 5 but arrives later, so it does not change the direction.
        Trigger(other, Seg("chain"));
        Engine.RunFor(1);
        // Below 1 the static speed grows by 0.005 each of the 50 steps of the second, so 0.5
        // becomes 0.75. A starting speed of 12 reads 10, the cap.
        float expect = speed < 1 ? speed + 50 * 0.005f : 10;
        Assert.Equal(expect, spinBall.spinBall_speed, 2);
        // Wraps the angle difference into [-180, 180) so that values near 360 and 0 compare
        // correctly.
        Assert.InRange(((wheel.transform.eulerAngles.z - angle) % 360 + 540) % 360 - 180, -0.01f, 0.01f);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>crowbar pays its spring out while chain 6 is inside and snaps it back on the exit; TestWay3 lengthens its spring.</summary>
    [Fact]
    public void SpringsPayOutWhileTheRopeIsInside()
    {
        GameObject level = Level();
        GameObject rope = Rope(level.transform), chain = Ch(rope, 6);
        SpringJoint2D spring = Go("bar", level.transform, typeof(SpringJoint2D), typeof(crowbar)).GetComponent<SpringJoint2D>();
        GameObject crane = Go("crane", level.transform, typeof(TestWay3));
        // TestWay3 drives a second spring on the bar object, apart from the crowbar's own.
        crane.GetComponent<TestWay3>().SJ2D = new[] { spring.gameObject.AddComponent<SpringJoint2D>() };
        Engine.Step();
        // Segment 5 does not pay out, so the spring stays at distance 1.
        Trigger(spring.gameObject, Ch(rope, 5), "OnTriggerStay2D");
        Engine.RunFor(0.2f);
        Assert.Equal(1, spring.distance);
        Trigger(spring.gameObject, chain, "OnTriggerStay2D");
        // While "chain 6" stays inside, every rope body has drag 2. Payout runs at 0.25 a second,
        // so 1 s takes the spring from 1 to 1.25.
        Assert.All(rope.GetComponentsInChildren<Rigidbody2D>(), b => Assert.Equal(2, b.drag));
        Engine.RunFor(1);
        Assert.Equal(1.25f, spring.distance, 3);
        // The exit snaps the distance to 0, plays cue 5 and clears the drag.
        Trigger(spring.gameObject, chain, "OnTriggerExit2D");
        Assert.True(spring.distance == 0 && gm.Music.lastOneShot == gm.Musics[5]);
        Assert.All(rope.GetComponentsInChildren<Rigidbody2D>(), b => Assert.Equal(0, b.drag));
        // A stay within 0.9 s of the exit does not pay out again. After 1.1 s it does, reaching
        // 0.05 in 0.2 s.
        Trigger(spring.gameObject, chain, "OnTriggerStay2D");
        Engine.RunFor(0.9f);
        Assert.Equal(0, spring.distance);
        Engine.RunFor(0.2f);
        Trigger(spring.gameObject, chain, "OnTriggerStay2D");
        Engine.RunFor(0.2f);
        Assert.Equal(0.05f, spring.distance, 3);
        // Each stay adds 0.001, so three stays give 0.003.
        for (int i = 0; i < 3; i++) Trigger(crane, chain, "OnTriggerStay2D");
        Assert.Equal(0.003f, crane.GetComponent<TestWay3>().SJ2D[0].distance, 4);
        for (int i = 0; i < 1600; i++) Trigger(crane, chain, "OnTriggerStay2D");
        // A new TestWay3 on its own spring reaches 0.001 on its first stay, so the 1603 earlier
        // stays do not carry over.
        SpringJoint2D rebuilt = Go("crane", level.transform, typeof(SpringJoint2D), typeof(TestWay3)).GetComponent<SpringJoint2D>();
        rebuilt.GetComponent<TestWay3>().SJ2D = new[] { rebuilt };
        Engine.Step();
        Trigger(rebuilt.gameObject, chain, "OnTriggerStay2D");
        Assert.Equal(0.001f, rebuilt.distance, 4);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>The dog wags, hooks the meat's spring on chain 6 and reels it in along its line.</summary>
    [Theory]
    [InlineData(typeof(dogway), 0)]
    [InlineData(typeof(dogway1), 180)]
    public void TheDogReelsInTheMeat(Type type, float headY)
    {
        GameObject level = Level();
        GameObject rope = Rope(level.transform), meat = Ch(rope, 6);
        meat.AddComponent<testway2>();
        SpringJoint2D spring = meat.GetComponent<SpringJoint2D>();
        GameObject dog = Go("dog", level.transform, typeof(LineRenderer));
        // The returned component is handled dynamically to read head, ear and v3.
        dynamic d = Scenes.Wire(dog.AddComponent(type), 2);
        dog.transform.position = new Vector3(2, 3, 0);
        meat.transform.position = new Vector3(0, -1, 0);
        Engine.Step();
        Transform head = d.head.transform;
        // Samples the head tilt over 60 steps of 1/50 s, mapping angles above 180 to negative
        // values. The tilt must pass ±2.9 degrees, and the head's y rotation shows which way the
        // dog faces.
        float[] tilt = Enumerable.Range(0, 60).Select(i => { Engine.Step(1 / 50f); return head.eulerAngles.z > 180 ? head.eulerAngles.z - 360 : head.eulerAngles.z; }).ToArray();
        Assert.True(tilt.Max() > 2.9f && tilt.Min() < -2.9f && Math.Abs(head.eulerAngles.y - headY) < 0.01f);
        Assert.NotEqual(Quaternion.identity, d.ear[0].transform.rotation);
        // Segment 5 does not hook; only the meat segment enables the spring, anchored at the dog's
        // (2, 3).
        Trigger(dog, Ch(rope, 5));
        Engine.Step();
        Assert.False(spring.enabled);
        Trigger(dog, meat);
        Assert.True(spring.enabled && spring.connectedAnchor == new Vector2(2, 3));
        Engine.Step();
        LineRenderer line = dog.GetComponent<LineRenderer>();
        // The line runs from the dog's v3[0] to the meat's first child.
        Assert.True(line.GetPosition(0) == d.v3[0].position && line.GetPosition(1) == meat.transform.GetChild(0).position);
        // The spring starts at 0.9 and has shrunk to 0.005 or less by 0.2 s.
        Assert.Equal(0.9f, spring.distance, 3);
        Engine.RunFor(0.2f);
        Assert.True(spring.distance <= 0.005f);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>feather's first hit: cue 5, marks shown, animator pulsed, body moved to transf[0] over 4 s.</summary>
    [Fact]
    public void TheFeatherTicklesTheBird()
    {
        GameObject level = Level();
        GameObject bird = Go("bird", level.transform), beak = Seg("beak", bird.transform);
        Rigidbody2D body = Go("b", Go("body", bird.transform).transform, typeof(Rigidbody2D)).GetComponent<Rigidbody2D>();
        Go("x", bird.transform);
        Transform face = Go("face", Go("head", bird.transform).transform, typeof(Animator)).transform;
        Image eye = Go("e", Go("eye", face, typeof(animatioControl)).transform, typeof(Image)).GetComponent<Image>();
        Image mouth = Go("m", Go("mouth", face).transform, typeof(Image)).GetComponent<Image>();
        eye.color = mouth.color = Color.clear;
        feather f = Go("feather", level.transform, typeof(feather)).GetComponent<feather>();
        f.transf = new[] { Go("to", level.transform).transform };
        f.transf[0].position = new Vector3(4, 0, 0);
        Engine.Step();
        // The first hit plays cue 5, makes the eye and mouth opaque and sets bool1 on the face
        // animator.
        Collide(f.gameObject, beak);
        Assert.True(gm.Music.lastOneShot == gm.Musics[5] && eye.color.a == 1 && mouth.color.a == 1 && face.GetComponent<Animator>().GetBool("bool1"));
        Engine.RunFor(2);
        // Two seconds in, the body is part way to x 4 and bool1 has cleared. By 4.1 s the body
        // rests at (4, 0).
        Assert.InRange(body.position.x, 1, 3.9f);
        Assert.False(face.GetComponent<Animator>().GetBool("bool1"));
        Engine.RunFor(2.1f);
        Assert.Equal(new Vector2(4, 0), body.position);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>actinoerythrin and barbecue reskin the rope; animatioControl3/2 restore it and pulse their animators.</summary>
    [Fact]
    public void TheRopeIsCookedAndRestored()
    {
        GameObject level = Level();
        GameObject rope = Rope(level.transform), seg = Ch(rope, 2);
        LineRenderer line = rope.GetComponent<LineRenderer>();
        // The parent's name decides the effect: under "16" the rope is reskinned silently, under
        // "17" cue 7 plays.
        GameObject pink16 = Go("p", Go("16", level.transform).transform, typeof(actinoerythrin)), pink17 = Go("p", Go("17", level.transform).transform, typeof(actinoerythrin));
        GameObject grill = Go("grill", level.transform, typeof(barbecue));
        Animator machine = Go("machine", level.transform, typeof(Animator)).GetComponent<Animator>();
        Animator door = Go("door", machine.transform, typeof(Animator), typeof(animatioControl2)).GetComponent<Animator>();
        GameObject sensor = Go("sensor", door.transform, typeof(animatioControl3));
        Engine.Step();
        Collide(pink16, seg);
        Assert.True(gm.Music.lastOneShot == null && line.material.name == "rope_0_0");
        Collide(pink17, seg);
        Assert.Same(gm.Musics[7], gm.Music.lastOneShot);
        // A different cue is played first, so the grill's own cue 7 can be seen.
        gm.Music.PlayOneShot(gm.Musics[0]);
        Trigger(grill, seg);
        // The grill also retags every rope segment "NO".
        Assert.True(gm.Music.lastOneShot == gm.Musics[7] && line.material.name == "rope_-1");
        Assert.All(rope.transform.Cast<Transform>(), t => Assert.Equal("NO", t.tag));
        // Segment 0 leaving the door sensor restores rope_0 and the "Level" tags and sets bool1 on
        // the door only.
        Trigger(sensor, Ch(rope, 0), "OnTriggerExit2D");
        Engine.Step();
        Assert.True(door.GetBool("bool1") && !machine.GetBool("bool1") && line.material.name == "rope_0");
        Assert.All(rope.transform.Cast<Transform>(), t => Assert.Equal("Level", t.tag));
        Engine.RunFor(0.3f);
        // At 0.3 s the pulse moves from the door to the machine, and by 0.6 s the machine's has
        // cleared too.
        Assert.True(!door.GetBool("bool1") && machine.GetBool("bool1"));
        Engine.RunFor(0.3f);
        Assert.False(machine.GetBool("bool1"));
        gm.Music.PlayOneShot(gm.Musics[0]);
        // A second grill contact after the restore neither plays a cue nor changes the skin.
        Trigger(grill, seg);
        Assert.True(gm.Music.lastOneShot == gm.Musics[0] && line.material.name == "rope_0");
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>animatioControl pulses on the rope's exit; animatioControl1 counts the first entry, pulses and hides the rope.</summary>
    [Fact]
    public void RopeContactsPulseTheAnimators()
    {
        GameObject level = Level();
        GameObject rope = Rope(level.transform), wall = Seg("wall", level.transform, "Wall");
        Animator a = Go("anim", level.transform, typeof(Animator)).GetComponent<Animator>(), b = Go("anim1", level.transform, typeof(Animator)).GetComponent<Animator>();
        GameObject pulse = Go("p", a.transform, typeof(animatioControl)), count = Go("c", b.transform, typeof(animatioControl1));
        int judged = GameManager.LevelToJudgeInt;
        Engine.Step();
        // Both animators have been played in "State" by the first frame.
        Assert.True(a.playedState == "State" && b.playedState == "State");
        Trigger(pulse, wall, "OnTriggerExit2D");
        // Wall contacts pulse neither animator.
        Trigger(count, wall);
        Assert.False(a.GetBool("bool1") || b.GetBool("bool1"));
        Trigger(pulse, Ch(rope, 1), "OnTriggerExit2D");
        Trigger(count, Ch(rope, 1));
        // The first rope entry sets bool1 on both, hides the rope and adds one to the static
        // LevelToJudgeInt. A second entry adds nothing.
        Assert.True(a.GetBool("bool1") && b.GetBool("bool1") && !rope.activeSelf && GameManager.LevelToJudgeInt == judged + 1);
        Trigger(count, Ch(rope, 2));
        Assert.Equal(judged + 1, GameManager.LevelToJudgeInt);
        Engine.RunFor(0.35f);
        // The counting animator's pulse clears by 0.35 s, and the exit pulse clears between 0.35
        // and 0.55 s.
        Assert.True(a.GetBool("bool1") && !b.GetBool("bool1"));
        Engine.RunFor(0.2f);
        Assert.False(a.GetBool("bool1"));
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>shiftWay3 ping-pongs, shiftWay4 glides and snaps back, lineation's line follows.</summary>
    [Fact]
    public void PlatformsShuttleAndTheLineFollows()
    {
        // Three marks at x 0, 1 and 2.
        Transform[] marks = Enumerable.Range(0, 3).Select(i => { Transform t = Go("t" + i).transform; t.position = new Vector3(i, 0, 0); return t; }).ToArray();
        shiftWay3 shuttle = Go("shuttle").AddComponent<shiftWay3>();
        shuttle.target = marks; shuttle.m_speed = 0.1f;
        shiftWay4 lift = Go("lift").AddComponent<shiftWay4>();
        lift.pos = new[] { marks[0], Go("top").transform };
        lift.pos[1].position = new Vector3(0, 4, 0);
        lift.MoveSpeed = 1;
        lineation cable = Go("cable", null, typeof(LineRenderer)).AddComponent<lineation>();
        cable.v3 = new[] { marks[2], lift.transform };
        float far = 0, back = 9;
        for (int i = 0; i < 60; i++)
        {
            Engine.Step(1 / 60f);
            far = Math.Max(far, shuttle.transform.position.x);
            // Records the lowest x only after the shuttle has passed 1.85, so back measures the
            // return trip.
            if (far > 1.85f) back = Math.Min(back, shuttle.transform.position.x);
            // At step 30, 0.5 s in, the lift is near y 2, rounded to whole units.
            if (i == 29) Assert.Equal(2, lift.transform.position.y, 0);
        }
        // Within one second the shuttle reaches between 1.85 and 2 and returns below 0.15.
        Assert.True(far > 1.85f && far <= 2 && back < 0.15f);
        Engine.RunFor(0.1f);
        // At about 1.1 s the lift is at the top, and the cable runs from mark 2 to the lift.
        Assert.Equal(new Vector3(0, 4, 0), lift.transform.position);
        Assert.Equal(lift.transform.position, cable.GetComponent<LineRenderer>().GetPosition(1));
        Assert.Equal(marks[2].position, cable.GetComponent<LineRenderer>().GetPosition(0));
        Engine.RunFor(0.15f);
        // By 1.25 s the lift has snapped back to the origin, and by 1.5 s it is rising again.
        Assert.Equal(Vector3.zero, lift.transform.position);
        Engine.RunFor(0.25f);
        Assert.True(lift.transform.position.y > 0.1f);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>Map1 counts Level exits; colliderWay2 raises shiftWay1.levelEntered.</summary>
    [Fact]
    public void LevelContactsRaiseTheLevelFlags()
    {
        GameObject seg = Seg("chain"), wall = Wall(), flag = Go("flag", null, typeof(colliderWay2));
        Map1 map = Go("map", null, typeof(Map1)).GetComponent<Map1>();
        // The flag is static and would otherwise keep its value from an earlier test.
        shiftWay1.levelEntered = false;
        Engine.Step();
        Collide(map.gameObject, wall, "OnCollisionExit2D");
        Trigger(flag, wall);
        Assert.True(map.judge == 0 && !shiftWay1.levelEntered);
        Collide(map.gameObject, seg, "OnCollisionExit2D");
        // Two Level exits give a count of 2, while the Wall exit counted nothing.
        Collide(map.gameObject, seg, "OnCollisionExit2D");
        Trigger(flag, seg);
        Assert.True(map.judge == 2 && shiftWay1.levelEntered);
        Assert.Empty(Engine.Exceptions);
    }
}
