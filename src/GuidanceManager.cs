/*
 * Drives a step-by-step tutorial by turning on one child of this transform that matches the saved
 * GuidanceID string. Start runs the current step unless the player's Guidance flag is set. Step 5
 * also advances and saves the ID, may grant gold from a database row, sets the localized text and
 * tweens its panel into place. OnGuidanceWay picks which Guidance highlight is visible under the
 * shared child 2.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GuidanceManager : define
{
    public GameObject[] Guidance;
    public Transform GuidancePos;
    private void Start()
    {
        // A true Guidance flag skips the tutorial entirely on start.
        if (!_playerCache._playerData.Guidance) way();
    }
    private void Update()
    {
        
    }
    public void GuidanceWay(string ID)
    {
        // Every child is hidden first, so a known ID leaves exactly its one child visible. An
        // unknown ID, e.g. "16", leaves all of them hidden.
        for (int a = 0; a < transform.childCount; a++){transform.GetChild(a).gameObject.SetActive(false);}
        switch (ID)
        {   
            case "1":
                transform.GetChild(0).gameObject.SetActive(true);
                break;
            case "2":
                transform.GetChild(1).gameObject.SetActive(true);
                break;
            case "3":
                transform.GetChild(2).gameObject.SetActive(true);
                // Steps 3, 4 and 6 share child 2 and differ only in which Guidance entry is shown.
                OnGuidanceWay(Guidance[0]);
                break;
            case "4":
                transform.GetChild(2).gameObject.SetActive(true);
                OnGuidanceWay(Guidance[1]);
                break;
            case "5":
                transform.GetChild(3).gameObject.SetActive(true);
                // Scrolls is taken before AL_Data is re-read below, so the text set later still
                // comes from the row as it was before the UPDATE.
                string[] Scrolls = (string[])GameManager.AL_Data[0];
                // The ID is kept as a string and incremented through int.Parse, e.g. "5" becomes
                // "6", so the next way() call shows the following step. A non-numeric ID would
                // throw here.
                _playerCache._playerData.GuidanceID = (int.Parse(_playerCache._playerData.GuidanceID) + 1).ToString();
                _playerCore.saveProfile();
                // Gold from column 5 is added only when column 4 is not "2". The database is then
                // updated and AL_Data reloaded.
                if (Scrolls[4] != "2" )
                {
                    _playerCache._playerData.Checkgold += int.Parse(Scrolls[5]);
                    _playerCore.saveProfile();
                    dbAccess mDb = _gameManager.MainUI.gameObject.GetComponent<dbAccess>();
                    mDb.OpenDB("test3.db");
                    mDb.update("UPDATE illustratedHandbook SET state=2 WHERE id=-1");
                    GameManager.AL_Data = mDb.SingleSelectWhere("SELECT * FROM illustratedHandbook ");
                    mDb.CloseDB();
                }                
                // Column 3 holds the Chinese text and column 6 the alternative shown otherwise.
                if (isChineseVersion)
                {
                    transform.GetChild(3).GetChild(0).GetComponent<Text>().text = Scrolls[3];
                }
                else {
                    transform.GetChild(3).GetChild(0).GetComponent<Text>().text = Scrolls[6];
                }
                
                // The button is enabled only after 0.6, the same duration as the DOMove below, so
                // it cannot be pressed while the panel is still moving.
                StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                {
                    transform.GetChild(3).GetComponent<Button>().enabled = true;
                    transform.GetChild(3).GetChild(1).gameObject.SetActive(true);
                }, 0.6f));
                transform.GetChild(3).DOMove(GuidancePos.position, 0.6f);
                
                break;
            case "6":
                transform.GetChild(2).gameObject.SetActive(true);
                OnGuidanceWay(Guidance[2]);
                break;
            case "7":
                transform.GetChild(4).gameObject.SetActive(true);
                break;
            case "8":
                transform.GetChild(5).gameObject.SetActive(true);
                break;
            case "9":
                transform.GetChild(6).gameObject.SetActive(true);
                break;
            case "10":
                transform.GetChild(7).gameObject.SetActive(true);
                break;
            // Steps 10 and 11 both show child 7, and steps 9 and 12 both show child 6.
            case "11":
                transform.GetChild(7).gameObject.SetActive(true);
                break;
            case "12":
                transform.GetChild(6).gameObject.SetActive(true);
                break;
            case "13":
                transform.GetChild(8).gameObject.SetActive(true);
                break;
            case "14":
                transform.GetChild(9).gameObject.SetActive(true);
                break;
            case "15":
                transform.GetChild(10).gameObject.SetActive(true);
                break;

        }
    }
    /// <summary>
    /// Shows every Guidance entry whose name matches target and hides the rest. Entries that share
    /// a name are all shown.
    /// </summary>
    public void OnGuidanceWay(GameObject target) 
    {
        for (int i = 0; i < Guidance.Length; i++)
        {
            // Matching is by name, not by reference, so any object named like a Guidance entry
            // selects it.
            if (target.name == Guidance[i].gameObject.name) { 
                Guidance[i].gameObject.SetActive(true);
            }
            else { 
                Guidance[i].gameObject.SetActive(false);
            }
        }
    }

    public void way()
    {
        GuidanceWay(_playerCache._playerData.GuidanceID);
    }
    /// <summary>
    /// The ID is read when the delay ends, not when this is called, so any change made in between
    /// decides which step appears.
    /// </summary>
    public void way(float delay)
    {
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
        {
            GuidanceWay(_playerCache._playerData.GuidanceID);
        }, delay));
    }

}
