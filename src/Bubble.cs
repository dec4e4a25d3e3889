/*
 * Moves each bubble toward the one static target shared by all bubbles, with a step that grows
 * every frame, grows its scale up to a cap, and destroys it once IsInView reports its position
 * outside the view. BubbleWay swaps its sprite through way1 and then removes it through way. While
 * a bubble overlaps a "Level" object named "chain 6", every Rigidbody2D under that object's parent
 * gets drag 4, and drag goes back to 0 when the bubble leaves.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bubble : define
{
    public static Transform target;
    public float m_speed,scale,scale_speed;
    private float moveStep;
    public Bubble()
    {
    }

    public void way()
    {
        Destroy(gameObject);
    }

    public void way1(Sprite sp)
    {
        GetComponent<Image>().sprite = sp;
    }

    // Start is called before the first frame update
    void Start()
    {
        moveStep = 0.001f;
    }

    // Update is called once per frame
    void Update()
    {
        // The step grows per frame, not per second. After 10 frames moveStep is 0.001 + 10 ×
        // 0.0008 = 0.009, so with m_speed 2 the bubble moves 0.018 units that frame.
        moveStep += 0.0008f;
        transform.position = Vector3.MoveTowards(transform.position, target.position, moveStep * m_speed);
        if (transform.localScale.x < scale)
        {
            transform.localScale += new Vector3(scale_speed, scale_speed, 0);
        }
        if (!IsInView(transform.position))
        {
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level")
        {
            if (collision.gameObject.name == "chain 6")
            {
                for (int i = 0; i < collision.gameObject.transform.parent.childCount; i++)
                {
                    collision.gameObject.transform.parent.GetChild(i).transform.GetComponent<Rigidbody2D>().drag = 4;
                }
            }
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level")
        {
            if (collision.gameObject.name == "chain 6")
            {
                for (int i = 0; i < collision.gameObject.transform.parent.childCount; i++)
                {
                    collision.gameObject.transform.parent.GetChild(i).transform.GetComponent<Rigidbody2D>().drag = 0;
                }
            }
        }
    }
}
