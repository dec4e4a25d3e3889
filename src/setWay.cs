/*
 * Settings panel that slides its Flexible panel and bottom UI between two anchor positions with
 * DOTween. It also routes restart, next-level and level-select clicks. The next-level button
 * updates lock values in the level table, advances MainUIManager.MinorCheckpointRecord and reloads
 * the Level screen. Select-level opens the ChooseLevels alert.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class setWay : UIAlertLayer {

    public Button Flexible_Button;                      // button奇幻
    public GameObject Flexible;                         //dik奇幻
    public Button FlexibleButton;                       //奇幻
	public GameObject[] UI_obj;                        //底
	public Button TheNextLevel;                  // 下一关
	public Button Restart;                       // 重启
	public GameObject[] Pos;                            //设置位置移动
    public Button SelectLevel;                  //选择关卡
    /// <summary>
    /// Static, so every instance shares it; Start resets it to false.
    /// </summary>
    private static bool FlexibleBool;             //判断奇幻
    void Start()
    {
        // The close button stays hidden until the panel has slid out to Pos[0].
        Flexible_Button.gameObject.SetActive(false);
        FlexibleBool = false;
        FlexibleButton.onClick.AddListener(() =>
        {
            // Each tween takes 1 second; the false argument turns off integer snapping of the
            // position.
            Flexible.transform.DOMove(Pos[0].transform.position, 1f, false);
            UI_obj[0].transform.DOMove(Pos[0].transform.position, 1f, false);
            FlexibleBool = true;
            Flexible_Button.gameObject.SetActive(true);
        });
        Restart.onClick.AddListener(() =>
        {
            Hashtable backData = new Hashtable();
            backData.Add("type", (int)kManagements.Level);
            PostNotification(kNotificationKeys.TheInterfaceConversion, backData);
        });
        TheNextLevel.onClick.AddListener(() =>
        {

            dbAccess m_DataBase = new dbAccess();
            m_DataBase.OpenDB("test3.db");
            // The current level gets lock 4 before the record advances, so the second update sets
            // the next level to 1. For example, record "7" marks level 7 as 4 and level 8 as 1.
            m_DataBase.update("UPDATE level SET lock=4 WHERE level=" + int.Parse(MainUIManager.MinorCheckpointRecord) + "");
            MainUIManager.MinorCheckpointRecord = (int.Parse(MainUIManager.MinorCheckpointRecord) + 1).ToString();
            m_DataBase.update("UPDATE level SET lock=1 WHERE level=" + MainUIManager.MinorCheckpointRecord + "");
            m_DataBase.CloseDB();
            Hashtable backData = new Hashtable();
            backData.Add("type", (int)kManagements.Level);
            PostNotification(kNotificationKeys.TheInterfaceConversion, backData);

        });

        Flexible_Button.onClick.AddListener(() =>
        {
            // Closing moves both UI_obj entries back, while opening moves only the first.
            Flexible.transform.DOMove(Pos[1].transform.position, 1f, false);
            UI_obj[0].transform.DOMove(Pos[1].transform.position, 1f, false);
            UI_obj[1].transform.DOMove(Pos[1].transform.position, 1f, false);
            FlexibleBool = true;
            // Hides itself again, so the open button is the only control left showing.
            Flexible_Button.gameObject.SetActive(false);
        });
        SelectLevel.onClick.AddListener(()=> {
            Hashtable backData = new Hashtable();
            backData.Add("text", "111");
            _maskLayer.ShowOnlyAlert(kAlertTypes.ChooseLevels,backData);
           
            
        });
    }
    // Update is called once per frame
    void Update () {
	
	}

}
