/*
 * Starts IronSource for rewarded video and grants a reward when a video pays out. The reward
 * updates lock values for the current and next level, advances
 * MainUIManager.MinorCheckpointRecord, raises the saved progress if needed and posts a Level
 * interface change. If a video fails to show, the level title alert opens instead.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
public class advertising : define{
    void Awake()
    {
        IronSource.Agent.init("YOUR_IRONSOURCE_APP_KEY", IronSourceAdUnits.REWARDED_VIDEO);
    }
    // Use this for initialization
    void Start() {
        // The handlers are added in Start, after the Awake init.
        IronSourceEvents.onRewardedVideoAdRewardedEvent += RewardedVideoAdRewardedEvent;
        IronSourceEvents.onRewardedVideoAdShowFailedEvent += RewardedVideoAdShowFailedEvent;
    }
    // Update is called once per frame
    void Update () {
    }
    void RewardedVideoAdRewardedEvent(IronSourcePlacement placement)
    {
        MouthMove.savedPosition = new Vector3(0, 0, 0);
        // Stops at the last level: with 60 levels available, record "60" gives 61 > 60, so nothing
        // changes.
        if (int.Parse(MainUIManager.MinorCheckpointRecord) + 1 > _gameManager.MinorCheckpointRecordNume) //不在名字文件更关数之外解开锁
        {
            return;
        }

        dbAccess m_DataBase = new dbAccess();
        m_DataBase.OpenDB("test3.db");
        if (MainUIManager.MinorCheckpointRecord == "0")
        {
            //第一关不应去更新SQL语句可能会出错                                                                         
        }
        else
        {
            // Only a row whose lock is still '1' moves to 3; rows in other states keep their
            // value.
            m_DataBase.update("UPDATE minorlevel SET lock=3 WHERE level=" + MainUIManager.MinorCheckpointRecord + " and lock='1'");
        }
        MainUIManager.MinorCheckpointRecord = (int.Parse(MainUIManager.MinorCheckpointRecord) + 1).ToString();
        // Runs after the increment, so it targets the next level; a row with lock '2' is left as
        // it is.
        m_DataBase.update("UPDATE minorlevel SET lock=1 WHERE level=" + MainUIManager.MinorCheckpointRecord + " and lock!='2'");

        m_DataBase.CloseDB();

        //存档
        if ((int.Parse(_playerCache._playerData.MinorCheckpointRecordName) <= int.Parse(MainUIManager.MinorCheckpointRecord) - 1))
        {
            _playerCache._playerData.MinorCheckpointRecordName = MainUIManager.MinorCheckpointRecord;
            _playerCore.saveProfile();
        }

        Hashtable hash = new Hashtable();
        hash.Add("type", (int)kManagements.Level);
        PostNotification(kNotificationKeys.TheInterfaceConversion, hash);
    }
    void RewardedVideoAdShowFailedEvent(IronSourceError error)
    {
        _maskLayer.ShowOnlyAlert(kAlertTypes.ArticleLevel, null);
    }
}
