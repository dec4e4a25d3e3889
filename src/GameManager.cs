using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// Scene-level holder of the main UI, camera, sounds and shared art; loads the handbook rows at
/// start-up.
/// </summary>
public class GameManager : define
{
    public MainUIManager UIMain;
    /// <summary>
    /// The main UI object, which also carries dbAccess and MapEvent.
    /// </summary>
    public GameObject MainUI;
    public Camera mainCamera;
    /// <summary>
    /// Next-level button sprites: 0 normal, 1 ad state.
    /// </summary>
    public Sprite[] spS;
    public Sprite _sp;
    public GuidanceManager GM;
    /// <summary>
    /// Number of minor levels.
    /// </summary>
    public int MinorCheckpointRecordNume = 60;
    public AudioMixer BGMMixer;
    public AudioMixer BGMMusic;
    public AudioSource Music;
    public AudioClip[] Musics;
    /// <summary>
    /// 0 even levels, 1 odd levels.
    /// </summary>
    public RuntimeAnimatorController[] MouthAnimator;
    public int MusicID;
    public List<int> gradualButtonRandSeedList = new List<int>();
    public BuildManager _buidManager;

    /// <summary>
    /// illustratedHandbook rows: row 0 is id -1, row i + 1 is id i.
    /// </summary>
    public static ArrayList AL_Data;
    public static ArrayList AL_list;
    public static int booData;
    public static int LevelToJudgeInt;
    public static int Map26;
    public static int RewardJudgment;

    void Awake()
    {
        _gameManager = this;
        isChineseVersion = Application.systemLanguage == SystemLanguage.ChineseSimplified;
        _scaledScreenSize = MainUI.GetComponent<RectTransform>().sizeDelta;
        dbAccess db = MainUI.GetComponent<dbAccess>();
        db.OpenDB("test3.db");
        AL_Data = db.SingleSelectWhere("SELECT * FROM illustratedHandbook ");
        db.CloseDB();
    }
}
