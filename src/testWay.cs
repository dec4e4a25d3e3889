/*
 * Button handlers that post an interface-conversion notification of type Level. way1 first checks
 * a typed level number against the minorlevel table and switches only if that row is unlocked.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class testWay : UIAlertLayer
{
	void Start ()
    {

		}
	
	void Update ()
    {

		
	}
    public void way()
    {
       Hashtable userInfo = new Hashtable();
        userInfo.Add("type", (int)kManagements.Level);
        PostNotification(kNotificationKeys.TheInterfaceConversion, userInfo);             
    }
    /// <summary>
    /// 切换场景为自定义选择界面
    /// </summary>
    public void way1(Text text)
    {
        define.failCount = 0 ;
        define.intImage = 1;
        int level;
        // Non-numeric input returns before any database access, but failCount and intImage have
        // already been reset.
        if (!int.TryParse(text.text, out level))
        {
            return;
        }
        dbAccess db = new dbAccess();
        db.OpenDB("test3.db");
        ArrayList arrayList = db.SingleSelectWhere("SELECT * FROM " + "minorlevel" + " WHERE " + "level" + "=" + level);
        db.CloseDB();
        string[] row = (string[])arrayList[0];
        // The fourth column is compared with kAlert.Unlock; lower values leave the screen and the
        // recorded checkpoint unchanged.
        if (int.Parse(row[3]) >= (int)define.kAlert.Unlock)
        {
            MouthMove.savedPosition = new Vector3(0, 0, 0);
            MainUIManager.MinorCheckpointRecord = text.text;
            Hashtable userInfo = new Hashtable();//组装消息
            userInfo.Add("type", (int)kManagements.Level);
            PostNotification(kNotificationKeys.TheInterfaceConversion, userInfo);
        }
    }
}
