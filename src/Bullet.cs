using UnityEngine;

public class Bullet : MonoBehaviour
{
    /// <summary>
    /// A static flag shared by all bullets. Every Start sets it true, and the BulletWay scripts
    /// toggle it.
    /// </summary>
    public static bool data;
    GameObject target;
    public float Speed;//移動速度

    // Start is called before the first frame update
    void Start()
    {
        data = true;
    }

    // Update is called once per frame
    void Update()
    {
        // With no target the bullet stays still.
        if (target != null)
        {
            transform.Translate(Vector3.up * Speed * Time.deltaTime);//飛行方向
            Vector3 from = transform.position;
            float angle;
            Vector2 dir = target.transform.position - from;
            // Vector2.Angle is unsigned (0 to 180). It is negated for a target on the right,
            // because positive z turns "up" to the left.
            angle = Vector2.Angle(dir, Vector3.up);
            if (target.transform.position.x > from.x)
            {
                angle = -angle;
            }

            transform.eulerAngles = new Vector3(0, 0, angle);
        }
    }

    /// <summary>
    /// The target is assigned after delaySteps * 1.1 s, so delaySteps 3 waits 3.3 s. A null target
    /// stops the bullet.
    /// </summary>
    public void way(GameObject obj,int delaySteps)
    {
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
        {
            target = obj;
        }, delaySteps*1.1f));
    }
}
