/*
 * Watches whether this object is still on screen. Once it leaves, it reports a failure for the
 * current minor level and requests a switch to the level interface. Start caches the first
 * sibling's hinge joint and the first child as anchor, then polls IsInViewWAY every second after a
 * one-second delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class testway2 : define
{
    void Start ()
    {
        StopCoroutine("IsInViewWAY");
        layDown = transform.parent.GetChild(0).GetComponent<HingeJoint2D>();
        meatAnchor = transform.GetChild(0);
        InvokeRepeating("IsInViewWAY", 1f, 1f);
    }
    void IsInViewWAY()
    {
        if (IsInView(transform.position)==false)
        {
            // Polling is never cancelled here, so each second spent out of view posts again and
            // adds another failure.
            DataLevel(int.Parse( MainUIManager.MinorCheckpointRecord), "肉掉出界面");
            Hashtable userInfo = new Hashtable();
            userInfo.Add("type", (int)kManagements.Level);
            userInfo.Add("type1", true);
            PostNotification(kNotificationKeys.TheInterfaceConversion, userInfo);
            failCount += 1;
        }
    }
    void DataLevel(int level,string data)
    {
        // Levels fall into bands: 3 or less, 4–10, 11–20, and so on up to 60. Level 15 reports
        // under the second-stage label, and levels above 60 report nothing.
        if (level <= 3)
        {
            TDGAMission.OnFailed("新手引导_关卡" + MainUIManager.MinorCheckpointRecord, data);
        }
        else if (level > 3 && level <= 10)
        { 
            TDGAMission.OnFailed("第一阶段_关卡" + MainUIManager.MinorCheckpointRecord, data);
        }
        else if (level > 10 && level <= 20)
        {
            TDGAMission.OnFailed("第二阶段_关卡" + MainUIManager.MinorCheckpointRecord, data);
        }
        else if (level > 20 && level <= 30)
        {
            TDGAMission.OnFailed("第三阶段_关卡" + MainUIManager.MinorCheckpointRecord, data);
        }
        else if (level > 30 && level <= 40)
        {
            TDGAMission.OnFailed("第四阶段_关卡" + MainUIManager.MinorCheckpointRecord, data);
        }
        else if (level > 40 && level <= 50)
        {
            TDGAMission.OnFailed("第五阶段_关卡" + MainUIManager.MinorCheckpointRecord, data);
        }
        else if (level > 50 && level <= 60)
        {
            TDGAMission.OnFailed("第六阶段_关卡" + MainUIManager.MinorCheckpointRecord, data);
        }
    }
    void Update ()
    {



    }
}
