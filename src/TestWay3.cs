using UnityEngine;

public class TestWay3 : define
{
public   SpringJoint2D[] SJ2D;
    // Use this for initialization
    static float springDistance = 0;
	void Start ()
    {
        springDistance = 0;
           
               
		
	}
	
	// Update is called once per frame
	void Update ()
    {

		
	}
  public  void OnTriggerStay2D(Collider2D collision)
    {

        if (springDistance < 1.5f)
        {
            // Grows by 0.001 per physics step while touching and stops once it reaches 1.5. The
            // field is static, so all instances share it and each Start resets it.
            SJ2D[0].distance = springDistance += 0.001f;
        }

    }
}
