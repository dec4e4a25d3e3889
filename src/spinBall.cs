/*
 * Starts the shared wheel spin that spinBallMain reads: the first Level hit on any spinBall sets
 * the direction from this object's name and sets the start speed.
 */
using UnityEngine;

public class spinBall : MonoBehaviour
{
    public static float spinBall_speed;
    public float spinBall_speed_data;
    public static bool spinBall_positive;

    // Start is called before the first frame update
    void Start()
    {
        spinBall_speed = 0;
        spinBall_positive = false;
    }

    // Update is called once per frame
    void Update()
    {

    }


    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level")
        {
            // Speed 0 means not yet started; if spinBall_speed_data is 0, a later hit can still
            // choose. Names other than "1" and "2" keep the current direction.
            if (spinBall_speed == 0)
            {
                if (gameObject.name == "1")
                {
                    spinBall_positive = true;
                }
                if (gameObject.name == "2")
                {
                    spinBall_positive = false;
                }
                spinBall_speed = spinBall_speed_data;
            }
        }
    }
}
