/*
 * In-level settings bar. It publishes its restart and next-level buttons through the shared define
 * statics, so other scripts such as promptDialogBox can read their sprite and drive their
 * animators. On start it applies the saved music flag to the BGM mixer and the music icon. Restart
 * reports a failure to TalkingData, resets tap and image state in define and posts a Level
 * interface change with "type1" set.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class NewSetWay : UIAlertLayer
{
    public Button Music;                  // 音乐
    public Button ChooseClose;                  // 关闭
    public Button TheNextLevel;                  // 下一关
    public Button Restart;                       // 重启
    void Start()
    {
        // Must run before the Animator.Play calls below, which reach the buttons through these
        // statics.
        define.restartObj = Restart.gameObject;

        define.nextLevelObj = TheNextLevel.gameObject;

        define.restartObj.GetComponent<Animator>().Play("State");
        define.nextLevelObj.GetComponent<Animator>().Play("State");
        if (_playerCache._playerData.isMusic)
        {
            // In the mixer, 0 dB is full volume and -100 dB is effectively silent, so the two
            // values act as on and off.
            _gameManager.BGMMixer.SetFloat("VolumeMaster", 0f);
            Music.GetComponent<Image>().sprite = ChangeToSprite((Texture2D)(Resources.Load("picture/player/000016")));
        }
        else
        {
            _gameManager.BGMMixer.SetFloat("VolumeMaster", -100f);
            Music.GetComponent<Image>().sprite = ChangeToSprite((Texture2D)(Resources.Load("picture/player/000017")));
        }
        Music.onClick.AddListener(() =>
        {
            if (_playerCache._playerData.isMusic)
            {
                _playerCache._playerData.isMusic = false;
                // Saving at once keeps the choice across sessions; the icon and mixer are then set
                // to match.
                _playerCore.saveProfile();
                Music.GetComponent<Image>().sprite = ChangeToSprite((Texture2D)(Resources.Load("picture/player/000017")));
                _gameManager.BGMMixer.SetFloat("VolumeMaster", -100f);
            }
            else
            {
                _playerCache._playerData.isMusic = true;
                _playerCore.saveProfile();
                Music.GetComponent<Image>().sprite = ChangeToSprite((Texture2D)(Resources.Load("picture/player/000016")));
                _gameManager.BGMMixer.SetFloat("VolumeMaster", 0f);
            }
        });
        ChooseClose.onClick.AddListener(() =>
        {
            Hashtable backData = new Hashtable();
            backData.Add("text", "111");
            _maskLayer.ShowOnlyAlert(kAlertTypes.ChooseLevels, backData);
        });
        TheNextLevel.onClick.AddListener(() =>
        {
            // The sprite comparison works as a state check: only the spS[1] look opens the dialog,
            // and any other sprite ignores the click.
            if (define.nextLevelObj.gameObject.GetComponent<Image>().sprite == _gameManager.spS[1])
            {
                _maskLayer.ShowOnlyAlert(kAlertTypes.promptDialogBox, null);
            }
        });
        Restart.onClick.AddListener(() =>
        {
            DataLevel(int.Parse(MainUIManager.MinorCheckpointRecord), "手动重启");

            // If the first guide image is hidden, intImage is set to 2 before the third image is
            // hidden.
            if (define.images1[0].activeSelf == false)
            {
                define.intImage = 2;
            }
            define.images1[2].SetActive(false);
            define.secondsSinceTap = 1;
            define.restartObj.GetComponent<Animator>().SetBool("bool1", false);
            define.restartObj.GetComponent<Animator>().SetBool("bool2", true);
            Hashtable hash = new Hashtable();
            hash.Add("type", (int)kManagements.Level);
            hash.Add("type1", true);
            PostNotification(kNotificationKeys.TheInterfaceConversion, hash);
            // failCount counts manual restarts; promptDialogBox sets it back to 0 after showing a
            // video.
            define.failCount++;
        });
    }
    /// <summary>
    /// Reports the level to TalkingData as a failed mission named by stage. Levels up to 3 are the
    /// guide, then the bands run 4 to 10 and 11 to 20, up to 51 to 60. Levels above 60 send
    /// nothing. For example, level 15 falls in the second-stage band, and the mission name ends
    /// with 15.
    /// </summary>
    void DataLevel(int level, string data)
    {
        //新手引导关
        if (level <= 3)
        {
            TDGAMission.OnFailed("新手引导_关卡" + MainUIManager.MinorCheckpointRecord, data);
        }
        //第一章
        else if (level > 3 && level <= 10)
        {
            TDGAMission.OnFailed("第一阶段_关卡" + MainUIManager.MinorCheckpointRecord, data);
        }
        //第二章
        else if (level > 10 && level <= 20)
        {
            TDGAMission.OnFailed("第二阶段_关卡" + MainUIManager.MinorCheckpointRecord, data);
        }
        //第三章
        else if (level > 20 && level <= 30)
        {
            TDGAMission.OnFailed("第三阶段_关卡" + MainUIManager.MinorCheckpointRecord, data);
        }
        //第四章
        else if (level > 30 && level <= 40)
        {
            TDGAMission.OnFailed("第四阶段_关卡" + MainUIManager.MinorCheckpointRecord, data);
        }
        //第五章
        else if (level > 40 && level <= 50)
        {
            TDGAMission.OnFailed("第五阶段_关卡" + MainUIManager.MinorCheckpointRecord, data);
        }
        //第六章
        else if (level > 50 && level <= 60)
        {
            TDGAMission.OnFailed("第六阶段_关卡" + MainUIManager.MinorCheckpointRecord, data);
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
