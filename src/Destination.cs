/*
 * Runs the end of a level. When a collider tagged as the level enters this trigger, it reports
 * completion and marks the cleared minor level in test3.db. It then unlocks the next level,
 * advances MainUIManager.MinorCheckpointRecord, saves progress, plays a victory clip and schedules
 * delayed screen captures. The static hitState gate is set to 1 in Start and to 2 on a hit, so one
 * win is counted until a new Destination starts. DataLevel must run before the record advances,
 * because the name it reports is built from that record.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 游戏终点
/// </summary>
public class Destination : define
{
    //终点
    static int hitState;
    void Start()
    {
        StopCoroutine("wayVIP");
        System.GC.Collect();
        // From 3 s on, the button is switched to its ad state once failCount reaches 3 and a
        // rewarded video is available.
        InvokeRepeating("wayVIP", 3, 1);
        KBool = false;
        // hitState is static, so this reset re-arms the trigger for every Destination, including
        // the one in the next level.
        hitState = 1;
    }
    private void wayVIP()
    {
        // failCount is reset only on a win in OnTriggerEnter2D. After three failures, every tick
        // re-applies the ad state while a video is loaded, and nothing here switches it back.
        if (failCount >= 3 && IronSource.Agent.isRewardedVideoAvailable())
        {
            nextLevelObj.gameObject.GetComponent<Animator>().SetBool("bool2", false);
            nextLevelObj.gameObject.GetComponent<Animator>().SetBool("bool1", true);
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Only the first Level-tagged contact after Start counts, because hitState becomes 2 inside
    /// this block and later contacts fall through.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        //停止记时
        if (collision.gameObject.tag == Tag.Level && hitState == 1)
        {
            failCount = 0;
            // Puts the restart button's animator into the opposite bool pair from the one wayVIP
            // sets on nextLevelObj.
            restartObj.gameObject.GetComponent<Animator>().SetBool("bool1", false);
            restartObj.gameObject.GetComponent<Animator>().SetBool("bool2", true);
            intImage = 1;//点击菜单让可播放图片
            // Must stay before the record is incremented below, or the completion would be
            // reported under the next level's number.
            DataLevel(int.Parse(MainUIManager.MinorCheckpointRecord));
            KBool = false;
            // A zero y makes MouthMove.Start treat the position as unsaved, so the next level's
            // character starts at its default spot.
            MouthMove.savedPosition = new Vector3(0f, 0f, 0f);
            // 星
            dbAccess sqlDB1 = new dbAccess();
            sqlDB1.OpenDB("test3.db");
            // Marks the cleared level with lock 2. The following update writes lock 1 to the next
            // level only where it is not already 2, so a finished level is never downgraded.
            // Example: clearing 4 sets 4 to 2, and 5 becomes 1 unless it was 2.
            sqlDB1.update("UPDATE minorlevel SET lock=2 WHERE level=" + MainUIManager.MinorCheckpointRecord);
            hitState = 2;//点一次只能加一次
            //关
            MainUIManager.MinorCheckpointRecord = (int.Parse(MainUIManager.MinorCheckpointRecord) + 1).ToString();
            sqlDB1.update("UPDATE minorlevel SET lock=1 WHERE level=" + MainUIManager.MinorCheckpointRecord + " and lock!='2'");
            sqlDB1.CloseDB();

            // Saves only when the cleared level is at or beyond the stored record. Example: stored
            // "5", clearing 5 makes the record 6, and 5 <= 5 stores "6". Replaying 3 gives 5 <= 3,
            // so nothing is saved.
            if (int.Parse(_playerCache._playerData.MinorCheckpointRecordName) <= (int.Parse(MainUIManager.MinorCheckpointRecord) - 1))
            {
                _playerCache._playerData.MinorCheckpointRecordName = MainUIManager.MinorCheckpointRecord;//存档
                _playerCore.saveProfile();
            }
            collision.gameObject.transform.parent.GetComponent<UseLineRenderer>().DestroyObj();
            transform.GetComponent<Destination>().DestroyObj();
            transform.GetComponent<Image>().enabled = false;
            transform.parent.GetChild(0).gameObject.SetActive(true);
            ///效果
            _gameManager.UIMain.LevelObj.GetComponent<LevelManager>().level.GetComponent<AudioSource>().clip = _gameManager.UIMain.LevelObj.GetComponent<LevelManager>().level.GetComponent<ToDelete>().AC[0];//添加胜利效果
            _gameManager.UIMain.LevelObj.GetComponent<LevelManager>().level.GetComponent<AudioSource>().time = 0.1f;
            _gameManager.UIMain.LevelObj.GetComponent<LevelManager>().level.GetComponent<AudioSource>().Play();
            // At 2 s this captures a 1080x1920 area of the main camera. At 2.5 s it hides every
            // child of the level's first child except the last two, and sets the capture as the
            // grandparent's sprite at index count - 3. With 7 children, indices 0-4 are hidden and
            // the sprite is set at i = 4. With fewer than three children, nothing is hidden or
            // set.
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                Rect rect = new Rect(0, 0, 1080, 1920);
                Texture2D screenShot = CaptureImage(_gameManager.mainCamera, rect);
                StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                {
                    for (int i = 0; i < _gameManager.UIMain.LevelObj.GetComponent<LevelManager>().level.transform.GetChild(0).GetChildCount() - 2; i++)
                    {
                        _gameManager.UIMain.LevelObj.GetComponent<LevelManager>().level.transform.GetChild(0).GetChild(i).gameObject.SetActive(false);
                        if (i == _gameManager.UIMain.LevelObj.GetComponent<LevelManager>().level.transform.GetChild(0).GetChildCount() - 3)
                        {
                            transform.parent.parent.GetComponent<Image>().sprite = ChangeToSprite(screenShot);

                        }
                    }
                }, 0.5f));
            }, 2f));

            // This is a second timeline from the hit. At 2.5 s MeatS is shown, at 3.0 s its sj
            // entries 0-5 are disabled, and at 3.2 s a new capture is stored in define.texture2D
            // and passed to the ScreenShot alert under "sprite".
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                transform.parent.parent.Find("MeatS").gameObject.SetActive(true);
                StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                {
                    transform.parent.parent.Find("MeatS").GetComponent<MeatS>().sj[0].enabled = false;
                    transform.parent.parent.Find("MeatS").GetComponent<MeatS>().sj[1].enabled = false;
                    transform.parent.parent.Find("MeatS").GetComponent<MeatS>().sj[2].enabled = false;
                    transform.parent.parent.Find("MeatS").GetComponent<MeatS>().sj[3].enabled = false;
                    transform.parent.parent.Find("MeatS").GetComponent<MeatS>().sj[4].enabled = false;
                    transform.parent.parent.Find("MeatS").GetComponent<MeatS>().sj[5].enabled = false;
                    StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                    {
                        Rect rect = new Rect(0, 0, 1080, 1920);
                        Texture2D screenShot = CaptureImage(_gameManager.mainCamera, rect);
                        define.texture2D = screenShot;
                        Hashtable htTemp = new Hashtable();
                        htTemp.Add("sprite", screenShot);
                        _maskLayer.ShowOnlyAlert(kAlertTypes.ScreenShot, htTemp);

                    }, 0.2f));
                }, 0.5f));
            }, 2.5f));
        }
    }
    //回数の管理
    private void DataLevel(int level)
    {
        // Same level grouping as the begin event in MainUIManager; the analytics name uses the
        // record, which still names the cleared level: the advance comes after this report.
        if (level <= 3)
        {
            TDGAMission.OnCompleted("新手引导_关卡" + MainUIManager.MinorCheckpointRecord);
        }
        else if (level > 3 && level <= 10)
        {
            TDGAMission.OnCompleted("第一阶段_关卡" + MainUIManager.MinorCheckpointRecord);
        }
        else if (level > 10 && level <= 20)
        {
            TDGAMission.OnCompleted("第二阶段_关卡" + MainUIManager.MinorCheckpointRecord);
        }
        else if (level > 20 && level <= 30)
        {
            TDGAMission.OnCompleted("第三阶段_关卡" + MainUIManager.MinorCheckpointRecord);
        }
        else if (level > 30 && level <= 40)
        {
            TDGAMission.OnCompleted("第四阶段_关卡" + MainUIManager.MinorCheckpointRecord);
        }
        else if (level > 40 && level <= 50)
        {
            TDGAMission.OnCompleted("第五阶段_关卡" + MainUIManager.MinorCheckpointRecord);
        }
        else if (level > 50 && level <= 60)
        {
            // Levels above 60 report nothing, while 3 and anything below fall into the first band.
            TDGAMission.OnCompleted("第六阶段_关卡" + MainUIManager.MinorCheckpointRecord);
        }
    }
}
