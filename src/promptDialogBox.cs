/*
 * Dialog offering a free rewarded video. Cancel clears the alert. Play shows the video only when
 * the shared next-level button shows spS[1] and IronSource has a video ready; it then switches the
 * next-level animator and resets define.failCount. The labels, and which of two hint texts is
 * visible, depend on GameManager.isChineseVersion.
 */
using UnityEngine;
using UnityEngine.UI;
public class promptDialogBox : UIAlertLayer {
    public Button cancel;
    public Button play;
    public Text[] text;
	// Use this for initialization
	void Start () {
        cancel.onClick.AddListener(() =>
        {
            _maskLayer.CleanAlert(kAlertTypes.set);
         });
        play.onClick.AddListener(() =>
        {
            if (define.nextLevelObj.gameObject.GetComponent<Image>().sprite == _gameManager.spS[1])
            {
                bool showRV = IronSource.Agent.isRewardedVideoAvailable();
                // If no video is ready, the click does nothing and the dialog stays open.
                if (showRV)
                {
                    IronSource.Agent.showRewardedVideo();
                    define.nextLevelObj.GetComponent<Animator>().SetBool("bool1", false);
                    define.nextLevelObj.GetComponent<Animator>().SetBool("bool2", true);
                    define.failCount = 0;
                }
            }
        });
        if (GameManager.isChineseVersion)
        {
            text[0].text = "免费";
            text[1].text = "取消";
            text[2].gameObject.SetActive(false);
            text[3].gameObject.SetActive(true);
        }
        else
        {
            text[0].text = "FREE";
            text[1].text = "cancel";
            text[2].gameObject.SetActive(true);
            text[3].gameObject.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
