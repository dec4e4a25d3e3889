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

        // Speed is capped at 10. Below 1 it grows by 0.005 per step and from 1 to 10 by 0.01.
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
                else if (spinBall.spinBall_speed >= 1&&spinBall.spinBall_speed < 10)
                {                   
                    spinBall.spinBall_speed +=0.01f;
                }
            }
            
        }
        if (spinBall.spinBall_positive == true && spinBall.spinBall_speed != 0)
        {
            // The wheel turns by speed degrees a second from its current angle.
            transform.rotation = Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z + Time.deltaTime * spinBall.spinBall_speed);
        }
        else if (spinBall.spinBall_positive == false && spinBall.spinBall_speed != 0)
        {
            transform.rotation = Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z + Time.deltaTime * -spinBall.spinBall_speed);

        }
    }





}
