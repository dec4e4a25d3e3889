using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.EventSystems;
/// <summary>
/// Hand that tweens its Rigidbody2D between waypoints and counts a tap. Moves picks a two-point
/// back-and-forth or a multi-point route.
/// </summary>
public class HandMove : define, IPointerDownHandler
{
    /// <summary>
    /// 双点移动掠过去
    /// </summary>
    [Header("True双点移动,false多点移动")]
    public bool Moves = true;
    /// <summary>
    /// 双动两点坐标刷新
    /// </summary>
    public Transform _move1, _move2;
    /// <summary>
    /// 移动速度
    /// </summary>
    [Header("双点移动速度//参数越小移动越快")]
    public float MoveSpeed1 = 5f;
    /// <summary>
    /// 移动速度
    /// </summary>
    [Header("多点移动速度//参数越小移动越快")]
    public float MoveSpeed2 = 1f;
    /// <summary>
    /// 多点移动坐标数组
    /// </summary>
    public Transform[] _move_pro;
    /// <summary>
    /// 多点移动坐标
    /// </summary>    
    static Vector3[] _move_prov3 = new Vector3[20];
    // Start is called before the first frame update
    void Start()
    {
        // The rhythmControl scripts enable and disable this hand's BoxCollider2D through
        // control[1], so it must be registered before they fire.
        control[1] = this.gameObject;
        // secondsSinceTap restarts at 1. The six steps of move4 then bring it to 7, which passes
        // the >= 6 check.
        secondsSinceTap = 1;
        //初始化右手坐标
        for (int i = 0; i < _move_pro.Length; i++)
        {
            // _move_prov3 is static with 20 slots, so _move_pro may hold at most 20 waypoints or
            // this throws.
            _move_prov3[i] = _move_pro[i].position;
        }
        // routeStage and MoveInt are static and shared by every HandMove. Resetting them restarts
        // the route at the first waypoint.
        routeStage = 1;
        MoveInt = 1;
        if (Moves)
        {
            Move1();
        }
        else
        {
            Move3();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// 双点移动方法1
    /// </summary>
    void Move1()
    {
        // Each leg lasts MoveSpeed1 seconds, and the next leg is queued 0.1 s early so there is no
        // pause. For example, 5 queues Move2 at 4.9 s. Move1 and Move2 call each other forever.
        Vector2 target = new Vector2(_move1.transform.position.x, _move1.transform.position.y);
        this.GetComponent<Rigidbody2D>().DOMove(target, MoveSpeed1, false);
        Invoke("Move2", MoveSpeed1 - 0.1f);
    }
    /// <summary>
    /// 双点移动方法2
    /// </summary>
    void Move2()
    {
        Vector2 target = new Vector2(_move2.transform.position.x, _move2.transform.position.y);
        this.GetComponent<Rigidbody2D>().DOMove(target, MoveSpeed1, false);
        Invoke("Move1", MoveSpeed1 - 0.1f);
    }

    static int routeStage, MoveInt;
    /// <summary>
    /// 多点移动
    /// </summary>
    void Move3()
    {
        // Only the first call takes this branch, because routeStage becomes 2. Later calls only
        // schedule delayed legs.
        if (routeStage == 1)
        {
            routeStage++;
            Vector2 target = new Vector2(_move_pro[MoveInt - 1].transform.position.x, _move_pro[MoveInt - 1].transform.position.y);
            Move3();
            this.GetComponent<Rigidbody2D>().DOMove(target, MoveSpeed2, false).SetEase(Ease.Linear);

        }
        else
        {
            // Each leg waits MoveSpeed2 seconds, the same as the tween length, so legs run back to
            // back. Each leg then recurses to queue the next one.
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                // Once MoveInt - 1 reaches the waypoint count the index wraps to 0, so the route
                // loops.
                if (_move_pro.Length == MoveInt - 1)
                {
                    MoveInt = 1;
                }
                Vector2 target = new Vector2(_move_pro[MoveInt - 1].transform.position.x, _move_pro[MoveInt - 1].transform.position.y);
                this.GetComponent<Rigidbody2D>().DOMove(target, MoveSpeed2, false).SetEase(Ease.Linear);
                Move3();

            }, MoveSpeed2));
            MoveInt++;
        }
    }
    static System.Action hr;
    /// <summary>
    /// Six chained 1-second delays each add 1 to secondsSinceTap. About 6 s after a tap,
    /// restartObj's Animator switches from bool2 to bool1.
    /// </summary>
    void move4()
    {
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
                                    // KBool was set just above, so here only a still-disabled
                                    // layDown decides the switch.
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


    public void OnPointerDown(PointerEventData eventData)
    {

        // Taps count only while the collider is enabled. rhythmControl opens that window.
        if (GetComponent<BoxCollider2D>().enabled)
        {

            // The next lines disable layDown, so one tap counts and saves the meat only once per
            // enable.
            if (layDown.enabled)
            {
                //肉的数量+1
                _playerCache._playerData.TheAmountOfMeat++;
                _playerCore.saveProfile();
            }
            // An exception here is logged and the sprite swap below is skipped.
            try
            {
                layDown.enabled = false;
                move4();
            }
            catch (System.Exception e) { Debug.LogError("HandMove-move4:" + e); return; }

            // Requires a child named Hand with an Image, and this texture under a Resources
            // folder.
            transform.Find("Hand").GetComponent<UnityEngine.UI.Image>().sprite = ChangeToSprite(Resources.Load("picture/getthecheesetosickbay/00001") as Texture2D);
        }

    }
}
