using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using System.Collections;

/// <summary>
/// Handles the single drag-and-release shot: tim is 1 before release, 2 while the piece is in
/// flight, and 3 once a GameOver alert has been raised by Check.
/// </summary>
public class Player : define, IPointerDownHandler, IPointerUpHandler
{
    private Image image;
    private BoxCollider2D collider;
    private Vector3 rectTrans;
    private Quaternion rectTrans1;
    public LineRenderer right;
    public bool GameOBJbool;
    private Rigidbody2D m_Rigidbody2D;
    private int tim = 1;
    private Animator m_Anim;

    private Vector3 oriPos; // 鼠标拖动之前，物体的原始位置

    /// <summary> 物体是否可以跟随鼠标移动 </summary>
    public bool followBool;
    /// <summary>
    /// Assigned 160 in Start; Awake and the pointer handlers do not read it.
    /// </summary>
    static float maxDis = 0f;  // 能拖拽的最大距离
    private Vector3 rightPos;
    private int rectTransInt;
    private bool boo;

    private Vector3 V1 = new Vector3(0, 0, 0);

    void Awake()
    {
        GameOBJbool = false;
        m_Rigidbody2D = GetComponent<Rigidbody2D>();
        collider = GetComponent<BoxCollider2D>();
        image = GetComponent<Image>();
        rectTrans = GetComponent<Transform>().position;
        rectTrans1 = GetComponent<Transform>().rotation;
        m_Anim = GetComponent<Animator>();
    }
    void Start()
    {
        maxDis = 160;
        followBool = true;
        oriPos = this.transform.localPosition;
        // Gravity scales inversely with screen width, so the fall keeps pace with the UI layout:
        // at 1080 px wide the scale is 44, at 720 px it is about 66.
        m_Rigidbody2D.gravityScale = (48000) / Screen.width;

    }
    public void jumping()
    {
        if (tim == 1)
        {
        }
    }
    void Update()
    {
    }
    void Fly()
    {
        GetComponent<SpringJoint2D>().enabled = false;
    }
    void Fly1()
    {
        GetComponent<BoxCollider2D>().enabled = true;
    }
    public void OnPointerDown(PointerEventData eventData)
    {

        // Only the first press arms the shot; after release tim is 2 or more, so later presses are
        // ignored.
        if (tim == 1)
        {
            followBool = false;

            rightPos = transform.position;

            Debug.Log(rightPos);
            GetComponent<SpringJoint2D>().enabled = true;
            // The collider is off while the spring pulls the piece, so it cannot hit anything
            // before launch.
            GetComponent<BoxCollider2D>().enabled = false;

        }

    }
    public void OnPointerUp(PointerEventData eventData)
    {
        if (tim == 1)
        {
            // Moving tim to 2 lets Check raise GameOver later and blocks a second drag.
            tim++;
            followBool = true;
            // The spring is released after a short delay so the joint has applied its pull for one
            // more step, and the collider is turned back on 1.2 s later once the piece has left
            // the anchor.
            Invoke("Fly", 0.01f);
            Invoke("Fly1", 1.2f);
            right.enabled = false;
        }

    }
    /// <summary>
    /// Call this once per poll; it returns true while the piece is moving. When position and
    /// rotation stay unchanged for 12 calls in a row after launch and the goal was not reached,
    /// GameOver is shown once.
    /// </summary>
    public bool Check()
    {
        if (rectTrans != this.gameObject.transform.position || rectTrans1 != this.gameObject.transform.rotation)
        {
            GameOBJbool = true;

            rectTrans = GetComponent<Transform>().position;
            rectTrans1 = GetComponent<Transform>().rotation;
            rectTransInt = 0;
        }
        else
        {
            rectTransInt++;
            if (rectTransInt == 12)
            {
                GameOBJbool = false;
                // boo is set when the goal trigger fires, so a piece that came to rest at the goal
                // does not also fail; tim++ stops the alert from repeating.
                if (tim == 2 && boo == false)
                {
                    Hashtable backData = new Hashtable();
                    backData.Add("text", "111");
                    _maskLayer.ShowOnlyAlert(kAlertTypes.GameOver, backData);
                    tim++;
                }

            }
        }
        return GameOBJbool;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        //小鸟们碰到目的地
        if (collision.gameObject.tag == Tag.Destination)
        {
            boo = true;
            dbAccess m_DataBase = new dbAccess();
            m_DataBase.OpenDB("test3.db");
            // The level name is joined into the SQL text with no quoting, so it must be a bare
            // value the query can read as-is.
            ArrayList updeleDataList = m_DataBase.SingleSelectWhere("SELECT * FROM minorlevel WHERE name=" + MainUIManager.LargeCheckpointRecord);
            m_DataBase.CloseDB();
            // Reaching a level number at or past the row count for this name counts as the last
            // level of the group, so the final clear dialog is shown in place of the normal pass
            // dialog.
            if (int.Parse(MainUIManager.MinorCheckpointRecord) >= updeleDataList.Count)
            {
                Hashtable backData = new Hashtable();
                backData.Add("text", "111");
                _maskLayer.ShowOnlyAlert(kAlertTypes.BeClearedByTheCustoms, backData);
            }
            else
            {
                // Reads the position and writes the same value back, so the piece keeps its place.
                V1 = GetComponent<RectTransform>().position;
                GetComponent<RectTransform>().position = V1;
                Hashtable backData = new Hashtable();
                backData.Add("text", "111");
                _maskLayer.ShowOnlyAlert(kAlertTypes.PassBounced, backData);
            }
        }
    }
    /// <summary>
    /// Touching the ground fails the level at once, whatever the state of tim.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == Tag.Ground)
        {
            Hashtable backData = new Hashtable();
            backData.Add("text", "111");
            _maskLayer.ShowOnlyAlert(kAlertTypes.GameOver, backData);
        }
    }
}
