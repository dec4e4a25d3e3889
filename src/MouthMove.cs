/*
 * Lets the player drag the character this is attached to within a fixed box near the bottom of the
 * view. The last position is kept in a static field, so a freshly created instance reuses it.
 * Start places the object, hides both image sets except on levels 2 and 3, registers it as
 * control[0] and, after 1 s, picks a mouth animator by level parity. Dragging runs only while
 * layDown is enabled. The pointer handlers reset releaseCount to 1 on press and add one on each
 * release.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 拖谁动谁
/// </summary>
//脚本对象
//绑定到每一个角色对象上
public class MouthMove : define, IPointerDownHandler, IPointerUpHandler
{

    //位置  UP DOWN 计数器
    public static Vector3 savedPosition = new Vector3(0, 0, 0);
    //三个计数器
    public static int releaseCount;
    //点击
    public static bool dragEnabled = false;
    /// <summary>
    /// World offset between the object and the pointer at press time, so the object keeps its grab
    /// point instead of snapping its centre to the pointer.
    /// </summary>
    private Vector3 m_Offset;
    /// <summary>
    /// The object's screen position at press time, whose z supplies the depth for turning pointer
    /// positions back into world space.
    /// </summary>
    private Vector3 m_TargetScreenVec;

    //启动 初始化
    void Start()
    {
        //载入关卡第二次生成
        if (savedPosition.y != 0)
        {
            // Only y is tested, so a zero y means no saved position. Dragging clamps y between
            // -3.17 and -2.34, so any dragged position passes the test.
            transform.position = savedPosition;
        }
        else
        {
            transform.position = new Vector3(0, -2.5f, 100);
        }
        //关卡里只有这两个图价关卡要生成
        if (MainUIManager.MinorCheckpointRecord != "2" && MainUIManager.MinorCheckpointRecord != "3")
        {
            // On every level other than 2 and 3, both image sets are hidden.
            foreach (GameObject image in images)
            {
                image.SetActive(false);
            }
            foreach (GameObject image in images1)
            {
                image.SetActive(false);
            }
        }
        //第三关
        if (MainUIManager.MinorCheckpointRecord == "3")
        {
            // Re-parents to the third child and back, which leaves the image as the last child of
            // its original parent.
            images1[2].transform.parent = images1[2].transform.parent.GetChild(2);
            images1[2].transform.parent = images1[2].transform.parent.parent;
        }
        control[0] = gameObject;
        MouthAnimatorobj =transform.GetChild(0).GetComponent<Animator>();
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
        {
            // Even levels get MouthAnimator[0] and odd ones [1], so level 3 gets [1]. The record
            // is read when the 1 s delay ends, not at Start.
            if (int.Parse(MainUIManager.MinorCheckpointRecord) % 2 == 0)
            {
                MouthAnimatorobj.runtimeAnimatorController = _gameManager.MouthAnimator[0];
            }
            else
            {
                MouthAnimatorobj.runtimeAnimatorController = _gameManager.MouthAnimator[1];
            }
        }, 1f));
        releaseCount = 1;
    }
    private void FixedUpdate()
    {
        
    }
    //拖
    IEnumerator OnMouseDown()
    {
        // Unity runs an IEnumerator OnMouseDown as a coroutine, so the loop below follows the
        // pointer across physics steps.
        m_TargetScreenVec = Camera.main.WorldToScreenPoint(this.transform.position);


        m_Offset = this.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, m_TargetScreenVec.z));
        // A missing or destroyed layDown throws here, and the catch treats that the same as a
        // disabled one.
        try
        {
            if (layDown.enabled)
            {
                dragEnabled = true;
            }
            else
            {
                dragEnabled = false;
            }
        }
        catch (Exception)
        {
            dragEnabled = false;
        }
        // The loop ends when the button is released or the static dragEnabled is cleared, which
        // any instance can do.
        while (Input.GetMouseButton(0) && dragEnabled)
        {
            savedPosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, m_TargetScreenVec.z)) + m_Offset;
            this.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, m_TargetScreenVec.z)) + m_Offset;
            // The position is clamped to x -2.5 to 2.5 and y -3.17 to -2.34, and the clamped value
            // is written to savedPosition as well.
            if (transform.position.y > -2.34f)
            {
                savedPosition = new Vector3(transform.position.x, -2.34f, transform.position.z);
                transform.position = new Vector3(transform.position.x, -2.34f, transform.position.z);
            }
            if (transform.position.y < -3.17f)
            {
                savedPosition = new Vector3(transform.position.x, -3.17f, transform.position.z);
                transform.position = new Vector3(transform.position.x, -3.17f, transform.position.z);
            }
            if (transform.position.x < -2.5f)
            {
                savedPosition = new Vector3(-2.5f, transform.position.y, transform.position.z);
                transform.position = new Vector3(-2.5f, transform.position.y, transform.position.z);
            }
            if (transform.position.x > 2.5f)
            {
                savedPosition = new Vector3(2.5f, transform.position.y, transform.position.z);
                transform.position = new Vector3(2.5f, transform.position.y, transform.position.z);
            }
            if (dragEnabled)
            {
                yield return new WaitForFixedUpdate();
            }

        }
    }
    /// <summary>
    /// After one press and one release the count is 2, and each further release without a press
    /// adds one.
    /// </summary>
    public void OnPointerUp(PointerEventData eventData)
    {
        releaseCount++;
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        releaseCount = 1;
    }

}
