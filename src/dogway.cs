/*
 * Swings a character's head and ears back and forth each physics step. After touching a
 * Level-tagged collider named "chain 6", each frame it draws a line from v3[0] to meatAnchor and
 * shortens the spring on meatAnchor's parent.
 */
using UnityEngine;

public class dogway : define
{
   public Transform[] v3;
   bool hooked;
    public GameObject head;
    public GameObject eye;

    public GameObject eyeMove1;
    public GameObject eyeMove2;
    public GameObject[] ear;
    float HeadNumber = 0;
    float EarNumber = 0;

    float headAngle = 0;
    float earAngle = 0;
    void Start () {
        HeadNumber = 0.2f;
        EarNumber = 5f;
	}
    void FixedUpdate()
    {

        // headAngle steps by 0.2 and reverses past ±3, so the head swings between about -3.2 and
        // 3.2 degrees.
        if (headAngle > 3f)
        {
            HeadNumber = -0.2f;
        }
        else if(headAngle<-3f)
        {
            HeadNumber = 0.2f;
        }
        head.transform.rotation = Quaternion.Euler(head.transform.rotation.x, head.transform.rotation.y, headAngle += HeadNumber);
        if (earAngle > 20f)
        {
            EarNumber = -5f;
        }
        else if (earAngle < -20f)
        {
            EarNumber = 5f;
        }
        // earAngle advances twice per step, once for each ear, so ear[1] sits 5 degrees past
        // ear[0]. The pair swing over roughly ±30 degrees: 5/10, 15/20, 25/30, then reversing.
        ear[0].transform.rotation = Quaternion.Euler(ear[0].transform.rotation.x, ear[0].transform.rotation.y, earAngle += EarNumber);
        ear[1].transform.rotation = Quaternion.Euler(ear[1].transform.rotation.x, ear[1].transform.rotation.y, earAngle += EarNumber);
    }

    // Update is called once per frame
    void Update () {



        if (hooked)
        {
            this.GetComponent<LineRenderer>().SetPositions(new Vector3[] {
               v3[0].position,
                meatAnchor.position

            });
            if (meatAnchor.parent.GetComponent<SpringJoint2D>().distance > 0.005f)
            {
                meatAnchor.parent.GetComponent<SpringJoint2D>().distance -= 0.1f;
            }
        }

    

    }

       void OnTriggerEnter2D(Collider2D  collision)
    {
        if (collision.gameObject.tag == Tag.Level)
        {
            if (collision.gameObject.name=="chain 6")
            {
                
                hooked = true;
                collision.gameObject.GetComponent<SpringJoint2D>().enabled = true;
                // hooked is only ever set true in this class, so once hooked, the line drawing and
                // shortening continue every later frame.
                collision.gameObject.GetComponent<SpringJoint2D>().connectedAnchor = new Vector2(transform.position.x, transform.position.y);
            }


        }
    }
}
