/*
 * Sends a hand object along a fixed path and reacts to taps on it. In Start it registers itself as
 * control[1] and, unless MinorCheckpointRecord is "2", tweens its Rigidbody2D for 4 s to _move1 or
 * _move2 depending on intImage, then freezes it there. A tap while its BoxCollider2D is enabled
 * may add meat, disables layDown, hides the current hint and starts move4, whose six-second
 * countdown switches restartObj's Animator from bool2 to bool1. The Hand child's sprite is then
 * replaced.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.EventSystems;
public class HandWay : define, IPointerDownHandler
{
    /// <summary>
    /// 双点移动掠过去
    /// </summary>
    public bool Moves = true;
    public  Transform _move1, _move2;
    static System.Action hz;
    // Start is called before the first frame update
    void Start()
    {
        // The rhythmControl scripts reach this object through control[1] to switch its
        // BoxCollider2D, which gates OnPointerDown.
        control[1] = this.gameObject;
        // On checkpoint "2" no tween runs, and the hand keeps its placed position.
        if (MainUIManager.MinorCheckpointRecord != "2")
        {
            if (intImage == 1)
            {
                Vector2 target = new Vector2(_move1.transform.position.x, _move1.transform.position.y);
                //移动结束后锁定位置和旋转
                this.GetComponent<Rigidbody2D>().DOMove(target, 4f, false);
                // The 4 s delay equals the tween length, so the freeze lands as the move finishes.
                StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                {
                    this.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePosition;
                    this.GetComponent<Rigidbody2D>().freezeRotation = true;
                }, 4f));

            }
            else if (intImage == 2)
            {
                Vector2 target = new Vector2(_move2.transform.position.x, _move2.transform.position.y);
                this.GetComponent<Rigidbody2D>().DOMove(target, 4f, false);
                // Unlike the intImage 1 path, this one also hides hint images1[1] and makes the
                // hand tappable at once.
                images1[1].SetActive(false);
                control[1].GetComponent<BoxCollider2D>().enabled = true;
                StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                {
                    this.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePosition;
                    this.GetComponent<Rigidbody2D>().freezeRotation = true;
                }, 4f));
            }
        }

    }

    // Update is called once per frame
    void Update()
    {

    }


    public void move4()
    {
        // Hides whichever hint is showing: images[1] on checkpoint "2", otherwise images1[1].
        if (MainUIManager.MinorCheckpointRecord == "2")
        {
            images[1].SetActive(false);
        }
        else
        {
            images1[1].SetActive(false);
        }        
        // Each of the six nested 1-second delays adds 1, so a counter starting at 0 reads 6 about
        // 6 s after the tap.
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
        {
            secondsSinceTap++;
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                secondsSinceTap++;
                StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                {
                    secondsSinceTap++;
                    StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                    {
                        secondsSinceTap++;
                        StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                        {
                            secondsSinceTap++;
                            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                            {
                                secondsSinceTap++;
                                if (secondsSinceTap >= 6)
                                {
                                    KBool = true;
                                    if (layDown.enabled == false && KBool)
                                    {
                                        restartObj.GetComponent<Animator>().SetBool("bool2", false);
                                        restartObj.GetComponent<Animator>().SetBool("bool1", true);
                                        KBool = false;
                                    }
                                }

                            },1));
                        }, 1));                    
                    }, 1));
                }, 1));
            }, 1));
        }, 1));
    }

    #region 鼠标点击获取组建
    //鼠标点击获取gameobj对象
    public void OnPointerDown(PointerEventData eventData)
    {
        if (GetComponent<BoxCollider2D>().enabled)
        {

            // layDown is switched off just below, so only a tap made while it is still enabled
            // adds meat and saves the profile.
            if (layDown.enabled)
            {
                //肉的数量+1
                _playerCache._playerData.TheAmountOfMeat++;
                _playerCore.saveProfile();
            }
            if (intImage == 1)
            {
                // With intImage 1 at checkpoint "3", hint images1[2] is shown as well.
                if (MainUIManager.MinorCheckpointRecord == "3")
                {
                    images1[2].SetActive(true);
                }
            }
            // An exception here is logged and the sprite swap below is skipped.
            try
            {
                layDown.enabled = false;
                move4();
            }
            catch (System.Exception e) { Debug.LogError("HandWay-move4:" + e); return; }

            // transform.Find with a plain name searches only direct children, so the Hand image
            // must be an immediate child.
            transform.Find("Hand").GetComponent<UnityEngine.UI.Image>().sprite = ChangeToSprite(Resources.Load("picture/getthecheesetosickbay/00001") as Texture2D);
        }
    }
    #endregion
}
