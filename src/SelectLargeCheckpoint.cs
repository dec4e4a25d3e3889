/*
 * Builds the big-level selection screen. It applies the language labels, tints the music and sound
 * toggles from the saved profile, locks or unlocks the second big level, positions the page
 * scroller at the last recorded level and wires every button. The red channel of each toggle icon
 * is the live on/off state read by its click handler. The static TheRollingPages is the page index
 * shared by the arrow buttons and the page buttons.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using FScrollPage;
using UnityEngine.Events;
using DG.Tweening;

public class SelectLargeCheckpoint : UIAlertLayer
{

    /// <summary>
    /// A static page index, used as the item ID for scrolling and as the recorded level when a page
    /// is clicked.
    /// </summary>
    public static int TheRollingPages;
    /// <summary>
    /// Not assigned in this class. Page clicks read its first child's Text, so it must be set
    /// before any page button is clicked.
    /// </summary>
    public static GameObject UpdataImage;
    public FScrollPage.FScrollPage Drage;
    public Button TheLeftButton;
    /// <summary>
    /// Cleared on an arrow click and restored 0.4 seconds later, which blocks repeated clicks while
    /// a scroll runs.
    /// </summary>
    private bool TheLeftButtonBool;
    public GameObject Hint;
    public Button TheRightButton;
    private bool TheRightButtonBool;
    public Button GoBack;
    public Button Set;
    public Button IllustratedHandbook;
    public Text[] _text;
    public Button Music;
    public Button SoundEffect;



    // Use this for initialization
    void Start()
    {

        if (isChineseVersion)
        {
            _text[0].gameObject.SetActive(false);
            _text[1].gameObject.SetActive(false);
            _text[2].gameObject.SetActive(true);
            _text[3].gameObject.SetActive(true);
        }
        else
        {
            _text[0].gameObject.SetActive(true);
            _text[1].gameObject.SetActive(true);
            _text[2].gameObject.SetActive(false);
            _text[3].gameObject.SetActive(false);
        }

        // White means on and 0.7 grey means off; the click handlers read this by comparing the red
        // channel against 0.95.
        if (_playerCache._playerData.isMusic)
        {
            Music.transform.GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, 1);
        }
        else
        {
            Music.transform.GetChild(0).GetComponent<Image>().color = new Color(.7f, .7f, .7f, 1);
        }
        if (_playerCache._playerData.isSoundEffect)
        {
            SoundEffect.transform.GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, 1);
        }
        else
        {
            SoundEffect.transform.GetChild(0).GetComponent<Image>().color = new Color(.7f, .7f, .7f, 1);
        }

        #region 选择大关解锁程序
        // The level is unlocked when SelectLargeCheckpointBool is above 1: its button is enabled,
        // its lock "Image" is hidden, and its tinted children turn white.
        if (_playerCache._playerData.SelectLargeCheckpointBool > 1)
        {
            transform.Find("SelectLargeCheckpoint").GetChild(0).GetChild(1).GetComponent<Button>().enabled = true;
            transform.Find("SelectLargeCheckpoint").GetChild(0).GetChild(1).Find("Image").gameObject.SetActive(false);
            transform.Find("SelectLargeCheckpoint").GetChild(0).GetChild(1).GetComponent<Image>().color = new Color(1, 1, 1, 1);
            // The loop starts at 1 and stops before the last child, so the first and last children
            // keep their colour.
            for (int i = 1; i < transform.Find("SelectLargeCheckpoint").GetChild(0).GetChild(1).childCount - 1; i++)
            {
                transform.Find("SelectLargeCheckpoint").GetChild(0).GetChild(1).GetChild(i).GetComponent<Image>().color = new Color(1, 1, 1, 1);
            }
        }
        else
        {
            transform.Find("SelectLargeCheckpoint").GetChild(0).GetChild(1).Find("Image").gameObject.SetActive(true);
            transform.Find("SelectLargeCheckpoint").GetChild(0).GetChild(1).GetComponent<Button>().enabled = false;
            for (int i = 1; i < transform.Find("SelectLargeCheckpoint").GetChild(0).GetChild(1).childCount - 1; i++)
            {
                transform.Find("SelectLargeCheckpoint").GetChild(0).GetChild(1).GetChild(i).GetComponent<Image>().color = new Color(.5f, .5f, .5f, 1);
            }
        }

        #endregion

        // LargeCheckpointRecord is a one-based numeric string. For example, "3" starts the
        // scroller on item 2, and a non-numeric value makes int.Parse throw.
        Drage.Init(int.Parse(MainUIManager.LargeCheckpointRecord) - 1);

        Music.onClick.AddListener(delegate
        {
            // A red channel above 0.95 means music was on, so this turns it off and sets
            // VolumeMaster to -100; otherwise it turns music on and sets VolumeMaster to 0. The
            // profile is saved each time.
            if (Music.transform.GetChild(0).GetComponent<Image>().color.r > 0.95f)
            {
                _playerCache._playerData.isMusic = false;
                _playerCore.saveProfile();
                Music.transform.GetChild(0).GetComponent<Image>().color = new Color(.7f, .7f, .7f, 1);
                _gameManager.BGMMusic.SetFloat("VolumeMaster", -100f);
            }
            else
            {
                _playerCache._playerData.isMusic = true;
                _playerCore.saveProfile();
                Music.transform.GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, 1);
                _gameManager.BGMMusic.SetFloat("VolumeMaster",0);
            }

        });
        // Follows the same pattern as the music toggle, but stores isSoundEffect and drives
        // BGMMixer.
        SoundEffect.onClick.AddListener(delegate
        {
            if (SoundEffect.transform.GetChild(0).GetComponent<Image>().color.r > 0.95f)
            {
                _playerCache._playerData.isSoundEffect = false;
                _playerCore.saveProfile();
                SoundEffect.transform.GetChild(0).GetComponent<Image>().color = new Color(.7f, .7f, .7f, 1);
                _gameManager.BGMMixer.SetFloat("VolumeMaster", -100f);
            }
            else
            {
                _playerCache._playerData.isSoundEffect = true;
                _playerCore.saveProfile();
                SoundEffect.transform.GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, 1);
                _gameManager.BGMMixer.SetFloat("VolumeMaster", 0);
            }

        });


        GoBack.onClick.AddListener(delegate
        {
            // Copies the real record into the fake record, then requests the level screen.
            MainUIManager.LargeCheckpointRecordFake = MainUIManager.LargeCheckpointRecord;

            Hashtable hash = new Hashtable();
            hash.Add("type", (int)kManagements.Level);
            PostNotification(kNotificationKeys.TheInterfaceConversion, hash);
        });

        TheLeftButtonBool = true;
        TheRightButtonBool = true;

        TheLeftButton.onClick.AddListener(delegate
        {
            // Moves back two items per click, for example from 4 to 2. It acts only while no
            // earlier click is still within its 0.4 second lock.
            if (TheRollingPages > 0 && TheLeftButtonBool)
            {
                TheLeftButtonBool = false;
                TheRollingPages -= 2;
                Drage.MoveToItemID(TheRollingPages);
                StartCoroutine(DelayToInvoke.DelayToInvokeDo(() => { TheLeftButtonBool = true; }, 0.4f));
            }
        });

        TheRightButton.onClick.AddListener(delegate
        {
            // The bound is the child count of "Conent". This handler scrolls to the current
            // TheRollingPages without changing it.
            if (TheRollingPages < Drage.gameObject.transform.Find("Conent").childCount && TheRightButtonBool)
            {
                TheRightButtonBool = false;
                Drage.MoveToItemID(TheRollingPages);
                StartCoroutine(DelayToInvoke.DelayToInvokeDo(() => { TheRightButtonBool = true; }, 0.4f));
            }
        });

        // Every page button's handler uses TheRollingPages rather than the loop index, so each
        // click records whichever page is current.
        for (int i = 0; i < Drage.gameObject.transform.Find("Conent").childCount; i++)
        {
            Drage.gameObject.transform.Find("Conent").GetChild(i).GetComponent<Button>().onClick.AddListener(delegate
            {
                // Acts only while the Text on UpdataImage's first child is enabled. It then stores
                // the page as a string and opens the level chooser.
                if (UpdataImage.transform.GetChild(0).GetComponent<Text>().enabled)
                {
                    MainUIManager.LargeCheckpointRecordFake = TheRollingPages.ToString();
                    _maskLayer.ShowOnlyAlert(kAlertTypes.ChooseLevels);
                }
            });
        }

        Set.onClick.AddListener(delegate
        {
            _maskLayer.ShowOnlyAlert(kAlertTypes.IntegratedPeripherals);
        });
        IllustratedHandbook.onClick.AddListener(delegate
        {
            _maskLayer.ShowOnlyAlert(kAlertTypes.IllustratedHandbook);
        });
    }


    // Update is called once per frame
    void Update()
    {

    }

}
