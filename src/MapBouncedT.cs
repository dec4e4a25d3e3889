/*
 * Runs a two-button reward alert. Cancel closes it. Play, when an ad can be shown, shows the ad,
 * then unlocks a handbook entry in the local database and replaces this alert with the MapBounced
 * alert. The five Param keys "0" to "4" are passed on unchanged, and "4" is also used as the
 * handbook row id.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Events;

public class MapBouncedT : UIAlertLayer
{

    public Button cancel;
    public Button play;

    public Text[] text;

    void Start()
    {
        cancel.onClick.AddListener(delegate
        {
            // Closes only this alert and changes no other state.
            _maskLayer.RemoveOnlyAlert(kAlertTypes.MapBouncedT);
        });
        play.onClick.AddListener(delegate
        {

            bool canShowAd = false;
            canShowAd = Together.TGSDK.CouldShowAd("YOUR_AD_SCENE_ID");
            // When no ad is available the click does nothing.
            if (canShowAd) {
                GameManager.RewardJudgment = -1;
                Together.TGSDK.ShowAd("YOUR_AD_SCENE_ID");
                LorbetraSdkUtil.GetInstance().CreateAd("handbook_unlock", null);
                // The follow-up steps run after a 0.1 second delay, on a coroutine owned by this
                // component.
                StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                {

                    // Removing the handbook alert and showing it again reopens it.
                    _maskLayer.RemoveOnlyAlert(kAlertTypes.IllustratedHandbook);
                    _maskLayer.ShowOnlyAlert(kAlertTypes.IllustratedHandbook, null);

                    dbAccess temp_dbAccess = _gameManager.MainUI.gameObject.
                      GetComponent<dbAccess>();
                    temp_dbAccess.OpenDB("test3.db");
                    int handbookId;
                    // Param["4"] must be a string. For example, "12" sets state=1 on row 12, while
                    // a non-numeric value skips the update.
                    if (int.TryParse((string)Param["4"], out handbookId))
                    {
                        temp_dbAccess.update("UPDATE illustratedHandbook SET state=1" + " WHERE id=" + handbookId);
                    }
                    temp_dbAccess.CloseDB();

                    //移除自己，前往序列弹窗
                    Hashtable mapBouncedParam = new Hashtable();
                    mapBouncedParam.Add("0", Param["0"]);
                    mapBouncedParam.Add("1", Param["1"]);
                    mapBouncedParam.Add("2", Param["2"]);
                    mapBouncedParam.Add("3", Param["3"]);
                    mapBouncedParam.Add("4", Param["4"]);
                    _maskLayer.ShowOnlyAlert(kAlertTypes.MapBounced, mapBouncedParam);
                    // This alert is removed only after MapBounced has been shown.
                    _maskLayer.RemoveOnlyAlert(kAlertTypes.MapBouncedT);
                }, 0.1f));

            }
        });

        // text needs at least four entries: 0 and 1 are button labels, and 2 and 3 are alternate
        // objects of which only one stays visible.
        if (define.isChineseVersion)
        {
            text[0].text = "免费";
            text[1].text = "取消";
            text[2].gameObject.SetActive(false);
            text[3].gameObject.SetActive(true);
        }
        else {
            text[0].text = "FREE";
            text[1].text = "cancel";
            text[2].gameObject.SetActive(true);
            text[3].gameObject.SetActive(false);
        }

    }

    void Update()
    {

    }

}
