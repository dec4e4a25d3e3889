/*
 * Applies map-element rewards. The two-string HurdlesEvent reloads the minorlevel table into
 * GameManager.AL_list, maps a pending GameManager.booData code from 1 to 8 to an entry id (1 to 0,
 * and 2 to 8 to 26 to 32), passes that id to the other overload and clears the code. The
 * string-and-int overload handles one handbook entry. Unless its cached row already shows "2", it
 * writes state 2 to the database, refreshes GameManager.AL_Data, adds the row's gold to the
 * player, saves, and shows a text alert. db is fetched from MainUI in Start, so neither overload
 * can run before that.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine.Events;
using UnityEngine.UI;

public class MapEvent : define
{
    dbAccess db;
    // Start is called before the first frame update
    void Start()
    {
        db = _gameManager.MainUI.gameObject.GetComponent<dbAccess>();

    }

    // Update is called once per frame
    void Update()
    {

    }

    ///<summary>
    ///地圖元素直接賦值
    ///</summary>
    public void HurdlesEvent(string level, string mainland)
    {
        db.OpenDB("test3.db");
        GameManager.AL_list = db.SingleSelectWhere("SELECT * FROM minorlevel ");

        db.CloseDB();

        // Any other booData value is left unchanged and grants nothing.
        if (GameManager.booData == 1)
        {

            HurdlesEvent("0", 0);
            GameManager.booData = 0;
            return;
        }
        else if (GameManager.booData == 2)
        {
            HurdlesEvent("26", 26);
            GameManager.booData = 0;
            return;
        }
        else if (GameManager.booData == 3)
        {
            HurdlesEvent("27", 27);
            GameManager.booData = 0;
            return;
        }
        else if (GameManager.booData == 4)
        {
            HurdlesEvent("28", 28);
            GameManager.booData = 0;
            return;
        }
        else if (GameManager.booData == 5)
        {
            HurdlesEvent("29", 29);
            GameManager.booData = 0;
            return;
        }
        else if (GameManager.booData == 6)
        {
            HurdlesEvent("30", 30);
            GameManager.booData = 0;
            return;
        }
        else if (GameManager.booData == 7)
        {
            HurdlesEvent("31", 31);
            GameManager.booData = 0;
            return;
        }
        else if (GameManager.booData == 8)
        {
            HurdlesEvent("32", 32);
            GameManager.booData = 0;
            return;
        }

    }

    public void HurdlesEvent(string id, int data)
    {
        // The cached row sits one past data, so data 18 reads AL_Data[19]. Column 4 is compared
        // with "2", column 5 holds the gold, and columns 3 and 6 hold the two alert texts.
        string[] handbookRow = ((string[])GameManager.AL_Data[data + 1]);

        if (handbookRow[4] != "2")
        {
            db.OpenDB("test3.db");
            int idValue;
            // A non-numeric id skips only the database update; the reload, gold and alert below
            // still run.
            if (int.TryParse(id, out idValue))
            {
                db.update("UPDATE illustratedHandbook SET state=2 WHERE id=" + idValue);
            }
            GameManager.AL_Data = db.SingleSelectWhere("SELECT * FROM illustratedHandbook ");
            db.CloseDB();
            _playerCache._playerData.Checkgold += int.Parse(handbookRow[5]);
            _playerCore.saveProfile();
            if (isChineseVersion == true)
            {
                Hashtable ht = new Hashtable();
                ht.Add("textS", handbookRow[3]);
                _maskLayer.ShowOnlyAlert(kAlertTypes.Rebounding, ht);
            }
            else
            {
                Hashtable ht = new Hashtable();
                ht.Add("textS", handbookRow[6]);
                _maskLayer.ShowOnlyAlert(kAlertTypes.Rebounding, ht);
            }
        }
    }

}
