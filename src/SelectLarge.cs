/*
 * Sets up the level-select menu buttons for the tutorial flow. All three buttons start hidden, and
 * the handbook button appears only at guidance step "9". Each guidance click parses GuidanceID as
 * an integer, adds one, saves the profile and passes the new step to GuidanceWay. Pressing the
 * handbook button also reveals the settings button and hides this menu.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
public class SelectLarge : define
{
    public Button GoBack;
    public Button Set;
    public Button IllustratedHandbook;
    public Text[] _text;

    // Use this for initialization
    void Start()
    {
        // _text needs four entries: 0 and 1 are shown for one language, and 2 and 3 for the other.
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
        GoBack.gameObject.SetActive(false);
        Set.gameObject.SetActive(false);
        IllustratedHandbook.gameObject.SetActive(false);

        

        switch(_playerCache._playerData.GuidanceID){
            case "9":
                IllustratedHandbook.gameObject.SetActive(true);
                break;
            default:
                break;
        }

        GoBack.onClick.AddListener(delegate
        {
            // Copies the stored big-level record into the fake record before asking for the level
            // screen.
            MainUIManager.LargeCheckpointRecordFake = MainUIManager.LargeCheckpointRecord;

            Hashtable hash = new Hashtable();
            hash.Add("type", (int)kManagements.Level);
            PostNotification(kNotificationKeys.TheInterfaceConversion, hash);
        });
        Set.onClick.AddListener(delegate
        {
            // GuidanceID must be numeric or int.Parse throws. For example, "10" becomes "11".
            _playerCache._playerData.GuidanceID = (int.Parse(_playerCache._playerData.GuidanceID) + 1).ToString();
            _playerCore.saveProfile();
            _gameManager.GM.GuidanceWay(_playerCache._playerData.GuidanceID);
            _maskLayer.ShowOnlyAlert(kAlertTypes.IntegratedPeripherals);
        });
        IllustratedHandbook.onClick.AddListener(delegate
        {
            // For example, "9" becomes "10", so this button stays hidden on the next Start.
            _playerCache._playerData.GuidanceID = (int.Parse(_playerCache._playerData.GuidanceID) + 1).ToString();
            _playerCore.saveProfile();
            _gameManager.GM.GuidanceWay(_playerCache._playerData.GuidanceID);
            Set.gameObject.SetActive(true);
            IllustratedHandbook.gameObject.SetActive(false);
            gameObject.SetActive(false);
            _maskLayer.ShowOnlyAlert(kAlertTypes.IllustratedHandbook, null);

        });
    }


    // Update is called once per frame
    void Update()
    {

    }

}
