/*
 * Drives one guidance step on the illustrated handbook screen. When GuidanceID is "10" at Start,
 * it shows the gold panel pulsing, the Lottery text for the current language and Obj. After 1.2
 * seconds, the screen's own Button gets a listener: a click stops the pulse, advances the guidance
 * to "11", hides the hint and reveals GoBack. GoBack then advances the guidance to "12" and closes
 * the IllustratedHandbook alert.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Illustrated : define
{
    public GameObject Obj;
    public Button GoBack;
    public Text Checkgold;
    public Text[] Lottery;
    // Start is called before the first frame update
    void Start()
    {
        // Everything starts hidden, so any GuidanceID other than "10" shows only the base screen.
        Obj.gameObject.SetActive(false);
        GoBack.gameObject.SetActive(false);
        Checkgold.transform.parent.gameObject.SetActive(false);
        GoBack.onClick.AddListener(delegate
        {
            _playerCache._playerData.GuidanceID = (int.Parse(_playerCache._playerData.GuidanceID) + 1).ToString();
            _playerCore.saveProfile();
            _gameManager.GM.GuidanceWay(_playerCache._playerData.GuidanceID);
            _maskLayer.RemoveOnlyAlert(kAlertTypes.IllustratedHandbook);
        });
        switch (_playerCache._playerData.GuidanceID)
        {
            case "10":
                // The text is assigned twice in one chained statement, which still sets it once to
                // the current Checkgold value.
                Checkgold.text = Checkgold.text= _playerCache._playerData.Checkgold.ToString();
                Checkgold.transform.parent.gameObject.SetActive(true);
                Obj.gameObject.SetActive(true);
                if (isChineseVersion)
                {
                    Lottery[0].gameObject.SetActive(true);
                    Lottery[1].gameObject.SetActive(false);
                }
                else
                {
                    Lottery[0].gameObject.SetActive(false);
                    Lottery[1].gameObject.SetActive(true);
                }
                // The sequence has six pairs of 0.2-second steps, scaling up to 1.2 and back, so
                // one pass takes 2.4 seconds. SetLoops(-1) repeats it until the click pauses it.
                Sequence pulse = DOTween.Sequence();
                pulse.Append(Checkgold.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.2f)).Append(Checkgold.transform.DOScale(new Vector3(1, 1, 1), 0.2f))
                .Append(Checkgold.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.2f)).Append(Checkgold.transform.DOScale(new Vector3(1, 1, 1), 0.2f))
                .Append(Checkgold.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.2f)).Append(Checkgold.transform.DOScale(new Vector3(1, 1, 1), 0.2f)).
                Append(Checkgold.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.2f)).Append(Checkgold.transform.DOScale(new Vector3(1, 1, 1), 0.2f))
                .Append(Checkgold.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.2f)).Append(Checkgold.transform.DOScale(new Vector3(1, 1, 1), 0.2f))
                .Append(Checkgold.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.2f)).Append(Checkgold.transform.DOScale(new Vector3(1, 1, 1), 0.2f))
                .SetLoops(-1).Play();
                // The listener is added only after 1.2 seconds, so taps before then do nothing.
                StartCoroutine(DelayToInvoke.DelayToInvokeDo(
                    () => {
                        gameObject.GetComponent<Button>().onClick.AddListener(delegate       //给按钮添加事件
                        {
                            // The loop count is cleared and the sequence is paused, which leaves
                            // the pulse stopped.
                            pulse.SetLoops<Sequence>(0).Pause();
                            _playerCache._playerData.GuidanceID = (int.Parse(_playerCache._playerData.GuidanceID) + 1).ToString();
                            _playerCore.saveProfile();
                            _gameManager.GM.GuidanceWay(_playerCache._playerData.GuidanceID);
                            Obj.gameObject.SetActive(false);
                            Checkgold.transform.parent.gameObject.SetActive(false);
                            GoBack.gameObject.SetActive(true);
                            // The Button is disabled after the first click, so this object cannot
                            // advance the guidance twice.
                            gameObject.GetComponent<Button>().enabled = false;
                        });
                    }, 1.2f));
                break;
            // At step "11" and every other step, Start only leaves things hidden.
            case "11":
                break;
            default:
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
