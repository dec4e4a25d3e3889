/*
 * Switches the game's UI screens and tracks level progress. Start registers three notification
 * handlers and loads the saved minor record. It then opens the level screen at once or plays a
 * timed four-image intro. Screen changes go through the TheInterfaceConversion notification, whose
 * hash carries a kManagements "type". managementAnimationOut clears all alerts, then toggles the
 * four root panels; for Level it swaps in the level prefab, reports the start and shows the level
 * alerts. The static records are shared with Destination and MouthMove, which read and advance
 * them. Level rows live in test3.db, opened and closed around each use through dbAccess.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;
using UnityEngine;

public class MainUIManager : define
{
    //遊戲出現的目標UI
    public GameObject MainInterfaceObj;
    public GameObject getthecheesetosickbayObj;
    public GameObject MinorLevelSelectionObj;
    public GameObject LevelObj;
    /// <summary>
    /// Large-level record used as the name key in the level table. In this class it is set to "1"
    /// in Start and changed by MinorLevel.
    /// </summary>
    public static string LargeCheckpointRecord;
    /// <summary>
    /// Current minor level as decimal text. It is passed to int.Parse throughout, so it must stay
    /// numeric, and Destination and SwitchingCARDSCommonWay each add one to it.
    /// </summary>
    public static string MinorCheckpointRecord;
    public static string LargeCheckpointRecordFake;
    public static string MinorCheckpointRecord_1;
    /// <summary>
    /// Number of intro images shown so far. A value of 4 or more means the intro is done, which the
    /// start button and the ArticleLevel alert both check.
    /// </summary>
    public static int introStep;
    private string cameraPath;
    void Start()
    {
        // Handlers are registered before the posts below, since Start itself may post
        // TheInterfaceConversion a few lines later.
        RegistNotification(this, kNotificationKeys.TheInterfaceConversion, secondManagementTheInterfaceConversion);
        RegistNotification(this, kNotificationKeys.SwitchingCARDSCommon, SwitchingCARDSCommonWay);
        RegistNotification(this, kNotificationKeys.CaseBreaking, CaseBreakingWay);
        LargeCheckpointRecord = "1";
        MinorCheckpointRecord = _playerCache._playerData.MinorCheckpointRecordName;
        introStep = 0;
        // Only a record of exactly "1" plays the intro images, at 1.5, 3, 4.5 and 6 s. Any other
        // record opens the level screen at once.
        if (MinorCheckpointRecord != "1")
        {
            Hashtable screenInfo = new Hashtable();
            screenInfo.Add("type", (int)kManagements.Level);
            PostNotification(kNotificationKeys.TheInterfaceConversion, screenInfo);
        }
        else//動画に使う
        {
            // Each delayed step only fires if the counter still holds its own index, so a
            // start-button press that already advanced introStep makes the pending step do nothing
            // instead of showing an image twice.
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                if (introStep == 0)
                {
                    MainInterfaceObj.GetComponent<HomePage>().imagess[introStep].SetActive(true);
                    introStep++;
                }
            }, 1.5f));
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                if (introStep == 1)
                {
                    MainInterfaceObj.GetComponent<HomePage>().imagess[introStep].SetActive(true);
                    introStep++;
                }
            }, 3f));
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                if (introStep == 2)
                {
                    MainInterfaceObj.GetComponent<HomePage>().imagess[introStep].SetActive(true);
                    introStep++;
                }
            }, 4.5f));
            // After this step introStep reaches 4, the value the start button checks before
            // opening the level.
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                if (introStep == 3)
                {
                    MainInterfaceObj.GetComponent<HomePage>().imagess[introStep].SetActive(true);
                    introStep++;
                }
            }, 6f));
        }
        // Before introStep reaches 4, a press only shows the next intro image and advances the
        // counter ahead of the timers. Example: a press at 2 s with introStep 1 shows image 1 and
        // sets 2, so the 3 s step then does nothing. From 4 on, a press also posts the Level
        // screen.
        MainInterfaceObj.GetComponent<HomePage>().startGame.onClick.AddListener(() =>
        {
            if (introStep >= 4)
            {
                Hashtable screenInfo = new Hashtable();
                screenInfo.Add("type", (int)kManagements.Level);
                PostNotification(kNotificationKeys.TheInterfaceConversion, screenInfo);
            }
            // Moving imageOBJ under its parent's third child and then to that child's parent
            // returns it to the same parent. Unity re-adds it as the last child there, so it draws
            // on top of its siblings.
            _gameManager.UIMain.LevelObj.GetComponent<LevelManager>().imageOBJ.transform.parent=_gameManager.UIMain.LevelObj.GetComponent<LevelManager>().imageOBJ.transform.parent.GetChild(2);
            _gameManager.UIMain.LevelObj.GetComponent<LevelManager>().imageOBJ.transform.parent= _gameManager.UIMain.LevelObj.GetComponent<LevelManager>().imageOBJ.transform.parent.parent;
            // This runs even after the level is posted, so imagess must have an entry at the new
            // introStep index or this throws.
            MainInterfaceObj.GetComponent<HomePage>().imagess[introStep].SetActive(true);
            introStep++;
        });
        StopCoroutine("RewardedVideoAvailabilityChangedEvent");
        // From 5 s on, the sprite check runs once a second.
        InvokeRepeating("RewardedVideoAvailabilityChangedEvent", 5, 1);
    }
    /// <summary>
    /// Keeps the next-level button sprite in step with rewarded-video availability, spS[1] when a
    /// video is ready and spS[0] when not. A sprite that is neither of the two is left untouched.
    /// </summary>
    private void RewardedVideoAvailabilityChangedEvent()
    {
        var videoAvailable = IronSource.Agent.isRewardedVideoAvailable();
        if (!videoAvailable && define.nextLevelObj.gameObject.GetComponent<Image>().sprite == _gameManager.spS[1])//如果为false且start是开始状态
        {
            define.nextLevelObj.gameObject.GetComponent<Image>().sprite = _gameManager.spS[0];
        }
        else
        if (videoAvailable && define.nextLevelObj.gameObject.GetComponent<Image>().sprite == _gameManager.spS[0])//如果为true且start是条状态
        {
            define.nextLevelObj.gameObject.GetComponent<Image>().sprite = _gameManager.spS[1];
        }
    }
    //通行证超时变图
    private void changeHomeLogo()
    {
        Hashtable spriteInfo = new Hashtable();
        spriteInfo.Add("spriteID", 0);
    }
    /// <summary>
    /// Opens the level after the current one. Example: record "7" becomes "8", and the Level screen
    /// loads level_8.
    /// </summary>
    public void SwitchingCARDSCommonWay(Hashtable hash = null)
    {
        int minorLevel = int.Parse(MinorCheckpointRecord);
        minorLevel = minorLevel + 1;
        MinorCheckpointRecord = minorLevel.ToString();
        Hashtable screenInfo = new Hashtable();
        screenInfo.Add("type", (int)kManagements.Level);
        PostNotification(kNotificationKeys.TheInterfaceConversion, screenInfo);
    }
    /// <summary>
    /// The hash must be non-null and hold the GameObject under "Type" with a capital T.
    /// </summary>
    public void CaseBreakingWay(Hashtable hash = null)
    {
        GameObject brokenObject = (GameObject)hash["Type"];
        Destroy(brokenObject);
    }
    public void secondManagementTheInterfaceConversion(Hashtable hash = null)
    {
        
        managementAnimationOut(hash);
    }
    //消失
    void managementAnimationOut(Hashtable hash = null)
    {
        // All alerts are cleared before any switch, including every alert type registered in
        // _prefabRelated. With a null hash, clearing them is all that happens.
        _maskLayer.CleanAlert(kAlertTypes.none);//重置
        foreach (KeyValuePair<kAlertTypes, GameObject> alertPair in _maskLayer._prefabRelated)
        {
            _maskLayer.RemoveOnlyAlert(alertPair.Key);
        }
        if (hash != null)
        {
            // "type" is stored as an int but parsed through its text form, so ParseEnum gets the
            // numeric text of the enum value.
            kManagements newManagement = ParseEnum<kManagements>(hash["type"].ToString());
            int id = Convert.ToInt32(hash["ÏD"]);
            switch (newManagement)
            {
                case kManagements.homePage:
                    MainInterfaceObj.SetActive(true);
                    getthecheesetosickbayObj.SetActive(false);
                    MinorLevelSelectionObj.SetActive(false);
                    LevelObj.SetActive(false);
                    break;
                case kManagements.entryLevel:
                    MainInterfaceObj.SetActive(false);
                    getthecheesetosickbayObj.SetActive(true);
                    MinorLevelSelectionObj.SetActive(false);
                    LevelObj.SetActive(false);
                    //ロックを初期化
                    OpenLargePass();
                    //小関卡の内容を作る
                    GenerateChoose();
                    break;
                case kManagements.MinorLevelSelection:
                    MainInterfaceObj.SetActive(false);
                    getthecheesetosickbayObj.SetActive(false);
                    MinorLevelSelectionObj.SetActive(true);
                    LevelObj.SetActive(false);
                    break;
                case kManagements.Level:
                    // The old level content is removed through ToDelete.DestroyObj before
                    // MinorGenerateChoose adds the new prefab under the same level object.
                    LevelObj.GetComponent<LevelManager>().level.GetComponent<ToDelete>().DestroyObj();//削除
                    TheirAlliesWay.account.SetLevel(int.Parse(MinorCheckpointRecord));
                    MainInterfaceObj.SetActive(false);
                    // Unlike the other cases, only MainInterfaceObj is hidden here, and the other
                    // two panels keep their current state.
                    LevelObj.SetActive(true);
                    MinorGenerateChoose();
                    // Reports the level start; Destination sends the matching completion report.
                    DataLevel(int.Parse(MinorCheckpointRecord));//关卡数据
                    Hashtable htTemp11 = new Hashtable();
                    htTemp11.Add("text", "111");
                    _maskLayer.ShowOnlyAlert(kAlertTypes.set, htTemp11);
                    // This only tests for a bool under "type1". When the key is missing, unboxing
                    // null throws and the catch shows the ArticleLevel alert; a caller that
                    // supplies a bool there skips that alert.
                    try
                    { bool a = (bool)hash["type1"]; }
                    catch (Exception)
                    {
                        // On the first level after the intro, introStep is reset and the alert
                        // waits 0.8 s behind imageOBJ.
                        if (introStep >= 4)
                        {
                            introStep = 0;
                            LevelObj.GetComponent<LevelManager>().imageOBJ.SetActive(true);
                            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                            {
                                Hashtable htTemp112 = new Hashtable();
                                htTemp112.Add("text", "111");
                                _maskLayer.ShowOnlyAlert(kAlertTypes.ArticleLevel, htTemp112);
                                LevelObj.GetComponent<LevelManager>().imageOBJ.SetActive(false);
                            }, 0.8f));
                        }
                        else
                        {
                            Hashtable htTemp112 = new Hashtable();
                            htTemp112.Add("text", "111");
                            _maskLayer.ShowOnlyAlert(kAlertTypes.ArticleLevel, htTemp112);
                        }
                    }
                    break;
                default:
                    break;
            }
        }
    }
    //回数の管理
    private void DataLevel(int level)
    {
        // Bands are 3 and below, then steps of ten up to 60, with nothing reported above 60.
        // Example: level 15 falls in the 11-20 band.
        if (level <= 3)
        {
            TDGAMission.OnBegin("新手引导_关卡" + MinorCheckpointRecord);
        }
        else if (level > 3 && level <= 10)
        {
            TDGAMission.OnBegin("第一阶段_关卡" + MinorCheckpointRecord);
        }
        else if (level > 10 && level <= 20)
        {
            TDGAMission.OnBegin("第二阶段_关卡" + MinorCheckpointRecord);
        }
        else if (level > 20 && level <= 30)
        {
            TDGAMission.OnBegin("第三阶段_关卡" + MinorCheckpointRecord);
        }
        else if (level > 30 && level <= 40)
        {
            TDGAMission.OnBegin("第四阶段_关卡" + MinorCheckpointRecord);
        }
        else if (level > 40 && level <= 50)
        {
            TDGAMission.OnBegin("第五阶段_关卡" + MinorCheckpointRecord);
        }
        else if (level > 50 && level <= 60)
        {
            TDGAMission.OnBegin("第六阶段_关卡" + MinorCheckpointRecord);
        }
    }
    /// <summary>
    /// 開ける大関卡
    /// </summary>
    public void OpenLargePass()
    {
        int i = 0;
        GetComponent<dbAccess>().OpenDB("test3.db");
        // The records are parsed as int before the SQL is built, so non-numeric text throws before
        // any query runs.
        ArrayList currentLevelRows = GetComponent<dbAccess>().SingleSelectWhere("SELECT * FROM level   WHERE name=" + int.Parse(LargeCheckpointRecord).ToString());
        ArrayList nextLevelRows = GetComponent<dbAccess>().SingleSelectWhere("SELECT * FROM level   WHERE name=" + (int.Parse(LargeCheckpointRecord) + 1).ToString());
        ArrayList minorLevelRows = GetComponent<dbAccess>().SingleSelectWhere("SELECT * FROM minorlevel   WHERE name=" + int.Parse(LargeCheckpointRecord).ToString());
        GetComponent<dbAccess>().CloseDB();
        string[] nextLevelRow = (string[])nextLevelRows[0];
        // Column 1 holds the lock value. If the next large level already reads "1", nothing is
        // written. Both row lists are read at index 0, so a missing row throws.
        if (nextLevelRow[1] != "1")
        {
            string[] currentLevelRow = (string[])currentLevelRows[0];
            {
                // Column 2 of the current large level must equal three per minor-level row. For 8
                // minor rows that is 24, and only an exact match unlocks the next large level.
                if (int.Parse(currentLevelRow[2]) == minorLevelRows.Count * 3)
                {
                    GetComponent<dbAccess>().OpenDB("test3.db");
                    GetComponent<dbAccess>().update("UPDATE level SET lock=1 WHERE name=" + (int.Parse(LargeCheckpointRecord) + 1).ToString());
                    GetComponent<dbAccess>().CloseDB();
                }
            }
        }
    }
    /// <summary>
    /// 生成大关卡
    /// </summary>
    public void GenerateChoose()
    {
        GetComponent<dbAccess>().OpenDB("test3.db");
        ArrayList levelRows = GetComponent<dbAccess>().SingleSelectWhere("SELECT * FROM level ");
        GetComponent<dbAccess>().CloseDB();
    }
    /// <summary>
    /// 生成小关卡
    /// </summary>
    public void MinorGenerateChoose()
    {
        // Loads the prefab named after the record, e.g. Prefabs/Level/level_12 for "12". A missing
        // prefab yields null, and Instantiate then fails.
        UnityEngine.Object prefabs = Resources.Load("Prefabs/Level/level_" + MinorCheckpointRecord, typeof(GameObject));
        GameObject levelInstance = Instantiate(prefabs) as GameObject;
        // The instance is named after its record. Zero local position, zero offsets and unit scale
        // make it line up with its anchors inside the level object.
        levelInstance.GetComponent<RectTransform>().parent = LevelObj.GetComponent<LevelManager>().level.GetComponent<RectTransform>();
        levelInstance.name = MinorCheckpointRecord;
        levelInstance.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0); ;
        levelInstance.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
        levelInstance.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
        levelInstance.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        System.GC.Collect();
    }
    /// <summary>
    /// 小関
    /// </summary>
    /// <param name="st"></param>
    public void MinorLevel(string st)
    {
        // st must parse as an int. The minor-level selection opens only when that large level's
        // column 1 is "1"; otherwise nothing changes.
        GetComponent<dbAccess>().OpenDB("test3.db");
        ArrayList levelRows = GetComponent<dbAccess>().SingleSelectWhere("SELECT * FROM level WHERE name=" + int.Parse(st).ToString());
        GetComponent<dbAccess>().CloseDB();
        string[] levelRow = (string[])levelRows[0];
        if (levelRow[1] == "1")
        {
            LargeCheckpointRecord = st;
            Hashtable screenInfo = new Hashtable();
            screenInfo.Add("type", (int)kManagements.MinorLevelSelection);
            PostNotification(kNotificationKeys.TheInterfaceConversion, screenInfo);
        }

    }
    /// <summary>
    /// 小関ゲーム
    /// </summary>
    /// <param name="st"></param>
    public void MinorLevelGame(string st)
    {
        // st goes straight into the shared record, so it must be numeric for the Level screen's
        // parsing.
        MinorCheckpointRecord = st;
        Hashtable screenInfo = new Hashtable();
        screenInfo.Add("type", (int)kManagements.Level);
        PostNotification(kNotificationKeys.TheInterfaceConversion, screenInfo);
    }
    /// <summary>
    /// 开始游戏
    /// </summary>
    public void GenerateChooseGame()//ゲーム開始
    {

        
    }
    /// <summary>
    /// IOS QUIT
    /// </summary>
    public void QuitGame()
    {
        Application.Quit();
    }
    /// <summary>
    ///取锚？
    /// </summary>
    public void RestoreGame()
    {
        
    }
    /// <summary>
    /// 截图
    /// </summary>
    public void ScreenShoot()
    {
        CaptureScreen();
        Debug.Log("屏幕截图");
    }
    /// <summary>
    /// 截图
    /// </summary>
    public void CaptureScreen()
    {
        // The main UI and mask are hidden before rendering, and screenComplete re-enables them 0.8
        // s later.
        _gameManager.MainUI.SetActive(false);
        _maskLayer._maskLayer.SetMaskActive(false);
        Rect rect1 = new Rect(0, 0, (float)Screen.width, (float)Screen.height);
        // The captured texture is destroyed at once, so this path keeps no image.
        Destroy(CaptureScreen(_gameManager.mainCamera, rect1));
    }
    /// <summary>
    /// 截图2
    /// </summary>
    /// <param name="c"></param>
    /// <param name="r"></param>
    /// <returns></returns>
    public Texture2D CaptureScreen(Camera c, Rect r)
    {
        // Renders the camera into a temporary render texture with a 16-bit depth buffer and makes
        // it active. ReadPixels then copies rectangle r into a new RGB24 texture of r's size.
        RenderTexture rt = new RenderTexture((int)r.width, (int)r.height, 16);
        c.targetTexture = rt;
        c.Render();
        RenderTexture.active = rt;
        Texture2D img = new Texture2D((int)r.width, (int)r.height, TextureFormat.RGB24, false);
        img.ReadPixels(r, 0, 0);
        img.Apply();
        // The camera target and the active render texture are cleared before rt is destroyed, so
        // neither keeps pointing at it.
        c.targetTexture = null;
        RenderTexture.active = null;
        Destroy(rt);

        byte[] bytes = img.EncodeToPNG();
        Invoke("screenComplete", 0.8f);
        return img;
    }
    /// <summary>
    /// Undoes the hiding done in CaptureScreen(), scheduled by the Invoke in the capture method.
    /// </summary>
    void screenComplete()
    {
        _maskLayer.SetMaskActive(true);
        _gameManager.MainUI.SetActive(true);
        Hashtable htTemp = new Hashtable();
        htTemp.Add("text", cameraPath);
    }
}
