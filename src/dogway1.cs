using UnityEngine;

public class dogway1 : define
{
   public Transform[] v3;
   bool boo;
    public GameObject head;
    public GameObject eye;

    public GameObject eyeMove1;
    public GameObject eyeMove2;
    public GameObject[] ear;
    float HeadNumber = 0;
    float HeadNumber1 = 0;

    float sss = 0;
    float sss1 = 0;
    void Start () {
        HeadNumber = 0.2f;
        HeadNumber1 = 5f;
	}
    void FixedUpdate()
    {

        if (sss > 3f)
        {
            HeadNumber = -0.2f;
        }
        else if(sss<-3f)
        {
            HeadNumber = 0.2f;
        }
        head.transform.rotation = Quaternion.Euler(head.transform.rotation.x, 180, sss += HeadNumber);
        if (sss1 > 20f)
        {
            HeadNumber1 = -5f;
        }
        else if (sss1 < -20f)
        {
            HeadNumber1 = 5f;
        }
        ear[0].transform.rotation = Quaternion.Euler(ear[0].transform.rotation.x, ear[0].transform.rotation.y, sss1 += HeadNumber1);
        ear[1].transform.rotation = Quaternion.Euler(ear[1].transform.rotation.x, ear[1].transform.rotation.y, sss1 += HeadNumber1);
    }

    // Update is called once per frame
    void Update () {



        if (boo)
        {
            this.GetComponent<LineRenderer>().SetPositions(new Vector3[] {
               v3[0].position,
                posV3.position

            });
            if (posV3.parent.GetComponent<SpringJoint2D>().distance > 0.005f)
            {
                posV3.parent.GetComponent<SpringJoint2D>().distance -= 0.1f;
            }
        }

    

    }

       void OnTriggerEnter2D(Collider2D  collision)
    {
        if (collision.gameObject.tag == Tag.Level)
        {
            if (collision.gameObject.name=="chain 6")
            {
                
                boo = true;
                collision.gameObject.GetComponent<SpringJoint2D>().enabled = true;
                collision.gameObject.GetComponent<SpringJoint2D>().connectedAnchor = new Vector2(transform.position.x, transform.position.y);
            }


        }
    }
}
