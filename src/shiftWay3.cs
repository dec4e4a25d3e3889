using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Ping-pongs through target, out to the last entry and back to 0. It needs at least two targets.
/// </summary>
public class shiftWay3 : MonoBehaviour
{
    public Transform[] target;//目标目标位置
    private bool boo;
    private int target0;

    public float m_speed=0.001f;//物体位移速度

    private void Awake()
    {
        boo = true;
    }

    void Update()
    {
        if (Vector3.Distance(transform.position, target[target0].position) <= 0.1f)
        {
            if (target0 >= 0 && !boo)
            {
                target0--;
            }
            else if (target0 <= target.Length-1 && boo)
            {
                target0++;
            }

            if (target0 == target.Length-1)
            {
                boo = false;
            }

        if (target0 == 0)
        {
            boo = true;
        }

    }
        else
        {
            // m_speed is world units per frame, so the speed depends on frame rate.
            transform.position = Vector3.MoveTowards(transform.position, target[target0].position, m_speed);
        }
    }

}
