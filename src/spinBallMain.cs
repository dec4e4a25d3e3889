using UnityEngine;

public class spinBallMain : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void FixedUpdate()
    {

        // Speed is capped at 10. Below 1 it grows by 0.005 per step and between 1 and 10 by 0.01.
        // Exactly 1 matches neither branch and stays at 1.
        if (spinBall.spinBall_speed > 10)
        {
            spinBall.spinBall_speed = 10;
        }
        else
        {
            if (spinBall.spinBall_speed != 0)
            {
                if (spinBall.spinBall_speed < 1)
                {
                    spinBall.spinBall_speed+=0.005f;
                }
                else if (spinBall.spinBall_speed > 1&&spinBall.spinBall_speed < 10)
                {                   
                    spinBall.spinBall_speed +=0.01f;
                }
            }
            
        }
        if (spinBall.spinBall_bool == true && spinBall.spinBall_speed != 0)
        {
            // The angle is Time.time times speed, so it grows with total play time rather than by
            // a fixed step. At Time.time 20 and speed 2, that term is 40 degrees.
            transform.rotation = Quaternion.Euler(transform.rotation.x, transform.rotation.y, transform.rotation.z + Time.time * spinBall.spinBall_speed);
        }
        else if (spinBall.spinBall_bool == false && spinBall.spinBall_speed != 0)
        {
            transform.rotation = Quaternion.Euler(transform.rotation.x, transform.rotation.y, transform.rotation.z + Time.time * -spinBall.spinBall_speed);

        }
    }





}
