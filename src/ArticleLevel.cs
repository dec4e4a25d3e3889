/*
 * Shows the title card for the current minor level. It reads the level's name row from the local
 * SQLite database and splits it into a Chinese and an English title. Half a second later it fills
 * the two Article texts in the language chosen by GameManager.isChineseVersion. A second delayed
 * call clears the alert, so the card closes itself.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ArticleLevel : UIAlertLayer {
    public Text[] Article;

    // Use this for initialization
    void Start () {
        dbAccess m_DataBase = new dbAccess();
        m_DataBase.OpenDB("test3.db");
        // Only the first row is used; its name column holds both titles joined by an underscore,
        // Chinese first and English second.
        ArrayList rows = m_DataBase.SingleSelectWhere("SELECT name FROM minorlevel WHERE level=" + int.Parse(MainUIManager.MinorCheckpointRecord));
        string[] row = (string[])rows[0];

        // For example, a name "A_B" gives titles[0] "A" for the Chinese screen and titles[1] "B"
        // for the English one.
        string[] titles = row[0].Split('_');
        // The database is closed before either coroutine runs, so the lambdas only use the already
        // split titles.
        m_DataBase.CloseDB();

        
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
        {
            if (GameManager.isChineseVersion)
            {
                // Level 60 acts as the ending screen: it shows the meat counter from the player
                // data instead of a title, then returns early.
                if (int.Parse(MainUIManager.MinorCheckpointRecord) == 60)
                {
                    Article[0].text = "您一共浪费了" + _playerCache._playerData.TheAmountOfMeat + "条肉";
                    Article[1].text = "后续更精彩";
                    return;
                }
                Article[0].text = "第" + MainUIManager.MinorCheckpointRecord + "关";
                Article[1].text = titles[0];
               
            }
            else
            {
                if (int.Parse(MainUIManager.MinorCheckpointRecord) == 60)
                {
                    Article[0].text = "Congratulations！Totally,You wasted " + _playerCache._playerData.TheAmountOfMeat + " chunk.";
                    Article[1].text = " There are more exciting later~";
                    return;
                }
                Article[0].text = "LV" + MainUIManager.MinorCheckpointRecord;
                Article[1].text = titles[1];
                
            }

        }, 0.5f));
        // Fires 2.3 seconds after the text is set and closes the alert.
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
        {
            _maskLayer.CleanAlert(kAlertTypes.set);
        }, 2.8f));
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
