using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using System.Collections;

/// <summary>
/// Handles the single drag-and-release shot: shotState is 1 before release, 2 while the piece is in
/// flight, and 3 once a GameOver alert has been raised by Check.
/// </summary>
public class Player : define, IPointerDownHandler, IPointerUpHandler
{
    private Image image;
    private BoxCollider2D collider;
    private Vector3 lastPosition;
    private Quaternion lastRotation;
    public LineRenderer right;
    public bool GameOBJbool;
    private Rigidbody2D m_Rigidbody2D;
    private int shotState = 1;
    private Animator m_Anim;

    private Vector3 oriPos; // 鼠标拖动之前，物体的原始位置

    /// <summary> 物体是否可以跟随鼠标移动 </summary>
    public bool followBool;
    /// <summary>
    /// Assigned 160 in Start; Awake and the pointer handlers do not read it.
    /// </summary>
    static float maxDis = 0f;  // 能拖拽的最大距离
    private Vector3 rightPos;
    private int stillChecks;
    private bool reachedGoal;

    private Vector3 V1 = new Vector3(0, 0, 0);

    void Awake()
    {
        GameOBJbool = false;
        m_Rigidbody2D = GetComponent<Rigidbody2D>();
        collider = GetComponent<BoxCollider2D>();
        image = GetComponent<Image>();
        lastPosition = GetComponent<Transform>().position;
        lastRotation = GetComponent<Transform>().rotation;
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
        if (shotState == 1)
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

        // Only the first press arms the shot; after release shotState is 2 or more, so later
        // presses are ignored.
        if (shotState == 1)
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
        if (shotState == 1)
        {
            // Moving shotState to 2 lets Check raise GameOver later and blocks a second drag.
            shotState++;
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
        if (lastPosition != this.gameObject.transform.position || lastRotation != this.gameObject.transform.rotation)
        {
            GameOBJbool = true;

            lastPosition = GetComponent<Transform>().position;
            lastRotation = GetComponent<Transform>().rotation;
            stillChecks = 0;
        }
        else
        {
            stillChecks++;
            if (stillChecks == 12)
            {
                GameOBJbool = false;
                // reachedGoal is set when the goal trigger fires, so a piece that came to rest at
                // the goal does not also fail; shotState++ stops the alert from repeating.
                if (shotState == 2 && reachedGoal == false)
                {
                    Hashtable backData = new Hashtable();
                    backData.Add("text", "111");
                    _maskLayer.ShowOnlyAlert(kAlertTypes.GameOver, backData);
                    shotState++;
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
            reachedGoal = true;
            dbAccess m_DataBase = new dbAccess();
            m_DataBase.OpenDB("test3.db");
            // The level name is joined into the SQL text with no quoting, so it must be a bare
            // value the query can read as-is.
            ArrayList levelRows = m_DataBase.SingleSelectWhere("SELECT * FROM minorlevel WHERE name=" + MainUIManager.LargeCheckpointRecord);
            m_DataBase.CloseDB();
            // Reaching a level number at or past the row count for this name counts as the last
            // level of the group, so the final clear dialog is shown in place of the normal pass
            // dialog.
            if (int.Parse(MainUIManager.MinorCheckpointRecord) >= levelRows.Count)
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
    /// Touching the ground fails the level at once, whatever the state of shotState.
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
