/*
 * Moves this object back and forth through the target points, stepping at most m_speed units per
 * frame toward the current one.
 */
using UnityEngine;
using UnityEngine.UI;

public class shiftWay3 : MonoBehaviour
{
    public Transform[] target;//目标目标位置
    private bool movingForward;
    private int targetIndex;

    public float m_speed=0.001f;//物体位移速度

    private void Awake()
    {
        movingForward = true;
    }

    void Update()
    {
        // Once within 0.1 units of the target, the index advances or retreats. With three targets
        // the order is 0, 1, 2, 1, 0, 1, and so on.
        if (Vector3.Distance(transform.position, target[targetIndex].position) <= 0.1f)
        {
            if (targetIndex >= 0 && !movingForward)
            {
                targetIndex--;
            }
            else if (targetIndex <= target.Length-1 && movingForward)
            {
                targetIndex++;
            }

            if (targetIndex == target.Length-1)
            {
                movingForward = false;
            }

        if (targetIndex == 0)
        {
            movingForward = true;
        }

    }
        else
        {
            transform.position = Vector3.MoveTowards(transform.position, target[targetIndex].position, m_speed);
        }
    }

}
