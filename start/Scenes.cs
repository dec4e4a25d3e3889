// The host's part: builds in code what the Unity scenes (Logo, Main) and the alert prefabs held,
// from the project's real classes. Serialized fields are filled the way the Inspector would:
// each UI field gets a child object of its own with the component it needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// A UI object: a RectTransform, an Image, and the given components.
    /// </summary>
    public static GameObject Ui(string name, Transform parent, params Type[] components)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        if (parent != null) go.transform.SetParent(parent, false);
        go.AddComponent<Image>();
        foreach (Type type in components) go.AddComponent(type);
        return go;
    }

    /// <summary>
    /// Fills every serialized field left empty with an object of its own under the component's
    /// object, as the scene's Inspector did; arrays get <paramref name="length"/> entries.
    /// </summary>
    public static T Wire<T>(T component, int length = 6) where T : Component
    {
        for (Type type = component.GetType(); type != typeof(define) && type != typeof(MonoBehaviour); type = type.BaseType)
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null) continue;
                object value = field.GetValue(component);
                Type fieldType = field.FieldType;
                if (fieldType.IsArray && (value == null || ((Array)value).Length == 0))
                {
                    Type element = fieldType.GetElementType();
                    if (!Fillable(element)) continue;
                    Array array = Array.CreateInstance(element, length);
                    for (int i = 0; i < length; i++) array.SetValue(Make(element, field.Name + i, component.transform), i);
                    field.SetValue(component, array);
                }
                else if (Fillable(fieldType) && (value == null || (value is UnityEngine.Object o && o == null)))
                {
                    field.SetValue(component, Make(fieldType, field.Name, component.transform));
                }
            }
        }
        return component;
    }

    static bool Fillable(Type type)
    {
        return type == typeof(GameObject) || type == typeof(Sprite) || type == typeof(AudioClip) || type == typeof(Texture2D)
            || type == typeof(RuntimeAnimatorController) || type == typeof(AudioMixer) || type == typeof(Material)
            || (typeof(Component).IsAssignableFrom(type) && !typeof(define).IsAssignableFrom(type) && !type.IsAbstract);
    }

    static object Make(Type type, string name, Transform parent)
    {
        if (type == typeof(Sprite)) return define.ChangeToSprite(new Texture2D(4, 4));
        if (type == typeof(Texture2D)) return new Texture2D(4, 4);
        if (type == typeof(AudioClip) || type == typeof(RuntimeAnimatorController) || type == typeof(AudioMixer) || type == typeof(Material))
        {
            object asset = Activator.CreateInstance(type, true);
            ((UnityEngine.Object)asset).name = name;
            return asset;
        }
        GameObject go = Ui(name, parent);
        if (type == typeof(GameObject)) return go;
        if (type == typeof(Transform) || type == typeof(RectTransform)) return go.transform;
        if (type == typeof(Image)) return go.GetComponent<Image>();
        Component c = go.AddComponent(type);
        return c;
    }

    /// <summary>
    /// An alert prefab: the alert's class on a root of its own, its fields wired.
    /// </summary>
    public static GameObject Alert<T>(kAlertTypes type, int length = 6) where T : UIAlertLayer
    {
        GameObject prefab = Engine.NewPrefab(type.ToString());
        prefab.AddComponent<RectTransform>();
        prefab.AddComponent<Image>();
        T alert = prefab.AddComponent<T>();
        alert.Type = type;
        Wire(alert, length);
        return prefab;
    }

    /// <summary>
    /// One prefab for every alert type, as MaskLayer's Inspector list held them.
    /// </summary>
    public static List<GameObject> AlertPrefabs()
    {
        return new List<GameObject>
        {
            SetPanel(),
            Alert<ArticleLevel>(kAlertTypes.ArticleLevel, 2),
            Alert<GameOver>(kAlertTypes.GameOver),
            Alert<BeClearedByTheCustoms>(kAlertTypes.BeClearedByTheCustoms),
            Alert<PassBBounced>(kAlertTypes.PassBounced),
            Alert<ScreenShot>(kAlertTypes.ScreenShot),
            ChooseLevelsPrefab(),
            ChooseLevels1Prefab(),
            ShopPanel(),
            HandbookPanel(),
            HandbookDetail(),
            Alert<MapBouncedT>(kAlertTypes.MapBouncedT),
            ReboundingPrefab(),
            Alert<Buy>(kAlertTypes.Buy),
            Alert<promptDialogBox>(kAlertTypes.promptDialogBox),
            Alert<LoadingAlert>(kAlertTypes.loding),
        };
    }

    /// <summary>
    /// The handbook unlock popup: its close button calls way.
    /// </summary>
    static GameObject ReboundingPrefab()
    {
        GameObject prefab = Alert<rebounding>(kAlertTypes.Rebounding);
        Ui("Close", prefab.transform, typeof(Button)).GetComponent<Button>().onClick.AddPersistentListener(prefab.GetComponent<rebounding>(), "way");
        return prefab;
    }

    /// <summary>
    /// The in-level settings panel; its restart and next-level buttons carry their animators.
    /// </summary>
    static GameObject SetPanel()
    {
        GameObject prefab = Alert<NewSetWay>(kAlertTypes.set);
        NewSetWay set = prefab.GetComponent<NewSetWay>();
        set.Restart.gameObject.AddComponent<Animator>();
        set.TheNextLevel.gameObject.AddComponent<Animator>();
        return prefab;
    }

    /// <summary>
    /// The handbook: a pager whose Conent (Pos) holds the first page (Obj), a grid whose first
    /// child is the inactive entry template, which calls pop_up with itself.
    /// </summary>
    static GameObject HandbookPanel()
    {
        GameObject prefab = Alert<IllustratedHandbook>(kAlertTypes.IllustratedHandbook);
        IllustratedHandbook book = prefab.GetComponent<IllustratedHandbook>();
        GameObject pager = Ui("Pager", prefab.transform, typeof(FScrollPage.FScrollPage));
        book.Pos.name = "Conent";
        book.Pos.transform.SetParent(pager.transform, false);
        book.Obj.name = "k_1";
        book.Obj.transform.SetParent(book.Pos.transform, false);
        GameObject entry = HandbookEntry(Ui("Grid", book.Obj.transform).transform);
        entry.GetComponent<Button>().onClick.AddPersistentListener(book, "pop_up", entry);
        entry.SetActive(false);
        return prefab;
    }

    /// <summary>
    /// A handbook entry: picture "0", marker "2", lock marks "3_1"/"4_1", texts "3_", "4_", "5_",
    /// "Text" (state) and "Text1" (id).
    /// </summary>
    static GameObject HandbookEntry(Transform parent)
    {
        GameObject entry = Ui("Entry", parent, typeof(Button));
        foreach (string name in new[] { "0", "2", "3_1", "4_1" }) Ui(name, entry.transform);
        foreach (string name in new[] { "3_", "4_", "5_", "Text", "Text1" }) Ui(name, entry.transform, typeof(Text));
        return entry;
    }

    /// <summary>
    /// The handbook's detail popup: its first child is a panel laid out like an entry.
    /// </summary>
    static GameObject HandbookDetail()
    {
        GameObject prefab = Alert<MapBounced>(kAlertTypes.MapBounced);
        HandbookEntry(prefab.transform).transform.SetAsFirstSibling();
        return prefab;
    }

    /// <summary>
    /// The skin shop: per kind (hand, meat, person) an inactive item template (Obj) and a pager
    /// named after the profile field whose Conent (Pos) holds the items and DataNumberConent;
    /// an item calls way with itself. The two sliders start on, with their "GameObject" mark, and call OnValue.
    /// </summary>
    static GameObject ShopPanel()
    {
        GameObject prefab = Alert<IntegratedPeripherals>(kAlertTypes.IntegratedPeripherals, 3);
        IntegratedPeripherals shop = prefab.GetComponent<IntegratedPeripherals>();
        string[] kinds = { "HandDataNumber", "MeatDataNumber", "PersonDataNumber" };
        for (int i = 0; i < 3; i++)
        {
            GameObject pager = Ui(kinds[i], prefab.transform, typeof(FScrollPage.FScrollPage));
            shop.Pos[i].name = "Conent";
            shop.Pos[i].transform.SetParent(pager.transform, false);
            shop.Pos[i].AddComponent<DataNumberConent>();
            shop.Obj[i].AddComponent<Button>().onClick.AddPersistentListener(shop, "way", shop.Obj[i]);
            foreach (string name in new[] { "Image", "Image1" }) Ui(name, shop.Obj[i].transform);
            foreach (string name in new[] { "name", "price", "Text" }) Ui(name, shop.Obj[i].transform, typeof(Text));
            shop.Obj[i].SetActive(false);
        }
        foreach (Slider slider in new[] { shop.Music, shop.SoundEffect })
        {
            slider.value = 1;
            Ui("GameObject", slider.transform);
            slider.onValueChanged.AddPersistentListener(shop, "OnValue", slider);
        }
        return prefab;
    }

    /// <summary>
    /// The shop's tutorial purchase (Integrated) on the panel of guidance step 13 (child 8).
    /// </summary>
    static void ShopTutorial(Transform guidance)
    {
        Wire(guidance.GetChild(8).gameObject.AddComponent<suoding.Integrated>());
    }

    /// <summary>
    /// Tutorial panels: step 5's gold card (child 3: text, close mark, a button shown after its move that shows
    /// the next step), the level-select copy (choosel, child 4), the world-select copy (SelectLarge, child 6)
    /// and the handbook copy (Illustrated, child 7, its gold text in a frame of its own).
    /// </summary>
    static void TutorialPanels(GuidanceManager gm)
    {
        Transform gold = gm.transform.GetChild(3);
        Ui("Text", gold, typeof(Text));
        Ui("Close", gold).SetActive(false);
        Button next = gold.gameObject.AddComponent<Button>();
        next.enabled = false;
        next.onClick.AddListener(gm.way);
        Wire(gm.transform.GetChild(4).gameObject.AddComponent<choosel>());
        Wire(gm.transform.GetChild(6).gameObject.AddComponent<SelectLarge>(), 4);
        GameObject book = gm.transform.GetChild(7).gameObject;
        book.AddComponent<Button>();
        Illustrated illustrated = book.AddComponent<Illustrated>();
        illustrated.Checkgold = Ui("Checkgold", Ui("Gold", book.transform).transform, typeof(Text)).GetComponent<Text>();
        Wire(illustrated, 2);
    }

    /// <summary>
    /// Level select: the level button template (label "Text", passed marker "Image") lies inactive
    /// under pos, whose game component clears a page; a level button calls testWay.way1 with its label.
    /// </summary>
    static GameObject ChooseLevelsPrefab()
    {
        GameObject prefab = Alert<ChooseLevels>(kAlertTypes.ChooseLevels);
        ChooseLevels choose = prefab.GetComponent<ChooseLevels>();
        choose.pos.AddComponent<game>();
        LevelButton(choose.obj, choose.pos, "Image");
        choose.obj.GetComponent<Button>().onClick.AddPersistentListener(prefab.AddComponent<testWay>(), "way1", choose.obj.transform.Find("Text").GetComponent<Text>());
        return prefab;
    }

    /// <summary>
    /// Christmas level select: the template under pos1 has its label, passed mark "Image", lock
    /// "Image (1)" and current-level marker "Image (2)".
    /// </summary>
    static GameObject ChooseLevels1Prefab()
    {
        GameObject prefab = Alert<ChooseLevels1>(kAlertTypes.ChooseLevels1);
        ChooseLevels1 choose = prefab.GetComponent<ChooseLevels1>();
        LevelButton(choose.obj, choose.pos1, "Image", "Image (1)", "Image (2)");
        return prefab;
    }

    static void LevelButton(GameObject template, GameObject parent, params string[] marks)
    {
        template.transform.SetParent(parent.transform, false);
        template.AddComponent<Button>();
        Ui("Text", template.transform, typeof(Text));
        foreach (string mark in marks) Ui(mark, template.transform).SetActive(false);
        template.SetActive(false);
    }

    /// <summary>
    /// Level outcome: the level holder plays the win clip (AudioSource, ToDelete.AC[0]) and the set panel's
    /// next-level button starts on the normal sprite spS[0].
    /// </summary>
    static void LevelOutcome(LevelManager levelManager, MaskLayer mask, GameManager gmg)
    {
        levelManager.level.AddComponent<AudioSource>();
        Wire(levelManager.level.GetComponent<ToDelete>(), 1);
        foreach (GameObject prefab in mask.alertPrefabs)
            if (prefab.GetComponent<NewSetWay>() != null) prefab.GetComponent<NewSetWay>().TheNextLevel.GetComponent<Image>().sprite = gmg.spS[0];
    }

    /// <summary>
    /// The splash: nine logo images under LogoUI, which loads Main.
    /// </summary>
    public static void BuildLogo()
    {
        GameObject canvas = Ui("Logo", null);
        Wire(canvas.AddComponent<LogoUI>(), 9);
        // The logo images start transparent; LogoUI fades them in.
        foreach (Transform image in canvas.transform) image.GetComponent<Image>().color = new Color(1, 1, 1, 0);
    }

    /// <summary>
    /// The Main scene: camera, profile, GameManager, the main UI with its four screens, the mask
    /// with every alert, the tutorial, music, ads and analytics.
    /// </summary>
    public static void BuildMain()
    {
        GameObject root = new GameObject("Main");
        root.SetActive(false);
        Transform r = root.transform;

        GameObject camera = new GameObject("Main Camera", typeof(Camera));
        // The camera stands back from the canvas plane (z -10), as Unity places it, so the level is in view.
        camera.transform.position = new Vector3(0, 0, -10);
        camera.tag = "MainCamera";
        camera.transform.SetParent(r, false);

        GameObject player = new GameObject("Player", typeof(PlayerCache), typeof(PlayerCore));
        player.transform.SetParent(r, false);

        // The analytics account is made before MainUIManager starts: a returning player's level opens from its Start.
        new GameObject("TheirAlliesWay", typeof(TheirAlliesWay)).transform.SetParent(r, false);

        GameObject mainUI = Ui("MainUI", r, typeof(dbAccess), typeof(MapEvent), typeof(MainUIManager), typeof(test5sqlite));
        mainUI.GetComponent<RectTransform>().sizeDelta = new Vector2(1080, 1920);
        MainUIManager manager = mainUI.GetComponent<MainUIManager>();

        GameObject home = Ui("HomePage", mainUI.transform);
        foreach (GameObject image in Wire(home.AddComponent<HomePage>(), 6).imagess) image.SetActive(false);

        GameObject world = Ui("World", mainUI.transform);
        BuildWorld(world);

        GameObject minor = Ui("MinorLevelSelection", mainUI.transform);

        GameObject levelScreen = Ui("Level", mainUI.transform);
        LevelManager levelManager = levelScreen.AddComponent<LevelManager>();
        levelManager.level = Ui("level", levelScreen.transform, typeof(ToDelete));
        levelManager.imageOBJ = Ui("imageOBJ", levelScreen.transform);
        Ui("0", levelManager.imageOBJ.transform);
        Ui("1", levelManager.imageOBJ.transform);
        GameObject hints = Ui("hints", levelScreen.transform);
        levelManager.hintImages = new[] { Ui("hint0", hints.transform), Ui("hint1", hints.transform) };
        GameObject hints1 = Ui("hints1", levelScreen.transform);
        GameObject hint10 = Ui("hint1_0", hints1.transform), hint11 = Ui("hint1_1", hints1.transform);
        // MouthMove (level 3) moves images1[2] under its parent's child 2 and back: that child is another one
        Ui("hint1_3", hints1.transform);
        levelManager.hintImages1 = new[] { hint10, hint11, Ui("hint1_2", hints1.transform) };
        Wire(levelManager, 2);
        levelManager.imageOBJ.SetActive(false);
        world.SetActive(false);
        minor.SetActive(false);
        levelScreen.SetActive(false);

        manager.MainInterfaceObj = home;
        manager.getthecheesetosickbayObj = world;
        manager.MinorLevelSelectionObj = minor;
        manager.LevelObj = levelScreen;

        GameObject mask = Ui("MaskLayer", r);
        mask.AddComponent<MaskLayer>().alertPrefabs = AlertPrefabs().ToArray();

        GameObject guidance = Ui("Guidance", mainUI.transform);
        GuidanceManager gm = guidance.AddComponent<GuidanceManager>();
        for (int i = 0; i < 11; i++) Ui("step" + i, guidance.transform).SetActive(false);
        gm.Guidance = new[] { Ui("pointer0", guidance.transform), Ui("pointer1", guidance.transform), Ui("pointer2", guidance.transform) };
        foreach (GameObject pointer in gm.Guidance) pointer.SetActive(false);
        Wire(gm, 3);
        ShopTutorial(guidance.transform);
        TutorialPanels(gm);

        GameObject gameManager = new GameObject("GameManager", typeof(AudioSource));
        gameManager.transform.SetParent(r, false);
        GameManager gmg = gameManager.AddComponent<GameManager>();
        gmg.UIMain = manager;
        gmg.MainUI = mainUI;
        gmg.mainCamera = camera.GetComponent<Camera>();
        gmg.GM = gm;
        gmg.Music = gameManager.GetComponent<AudioSource>();
        Wire(gmg, 10);
        gmg.spS = new[] { gmg.spS[0], gmg.spS[1] };
        LevelOutcome(levelManager, mask.GetComponent<MaskLayer>(), gmg);

        // A root object of the scene: DontDestroyOnLoad keeps only root objects across loads. Its source holds
        // music_0 and plays on awake, so it wakes with the scene.
        GameObject music = new GameObject("musicManager");
        music.SetActive(false);
        music.AddComponent<AudioSource>().clip = (AudioClip)Resources.Load("Audios/Music/music_0");
        music.AddComponent<musicManager>();
        new GameObject("advertising", typeof(advertising)).transform.SetParent(r, false);
        new GameObject("ShareSDK", typeof(cn.sharesdk.unity3d.ShareSDK), typeof(ShareDemo)).transform.SetParent(r, false);
        new GameObject("Spin", typeof(Spin)).transform.SetParent(r, false);

        // GameManager wakes first, as the scene's script order had it: the others read it.
        gameManager.transform.SetAsFirstSibling();
        player.transform.SetAsFirstSibling();
        root.SetActive(true);
        music.SetActive(true);
    }

    /// <summary>
    /// The world screen: SelectLargeCheckpoint over a pager of two worlds (title Text first, as the
    /// world click reads it; lock "Image" last) and the Christmas world's button beside it.
    /// </summary>
    static void BuildWorld(GameObject world)
    {
        GameObject pagerObj = Ui("SelectLargeCheckpoint", world.transform);
        GameObject conent = Ui("Conent", pagerObj.transform);
        for (int i = 0; i < 2; i++)
        {
            GameObject item = Ui("world" + (i + 1), conent.transform, typeof(Button), typeof(FScrollPage.FScrollItem));
            item.transform.localPosition = new Vector3(1080 * i, 0, 0);
            Ui("Text", item.transform, typeof(Text));
            Ui("Picture", item.transform);
            Ui("Image", item.transform);
        }
        Ui("Christmas", world.transform, typeof(Button), typeof(ChristmasManager));
        SelectLargeCheckpoint select = world.AddComponent<SelectLargeCheckpoint>();
        select.Drage = pagerObj.AddComponent<FScrollPage.FScrollPage>();
        Wire(select, 4);
        Ui("icon", select.Music.transform);
        Ui("icon", select.SoundEffect.transform);
    }
}
