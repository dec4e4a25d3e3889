using UnityEngine;

public class laser : define
{
    int hitState;

    // Start is called before the first frame update
    void Start()
    {
        hitState = 1;

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {

        // Only the first entry schedules the freeze and the win notification.
        if (collision.gameObject.tag == "Level" && hitState == 1)
        {
            hitState++;
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate
            {
                for (int a = 0; a < collision.gameObject.transform.parent.childCount; a++)
                {
                    // The parent of the triggering object needs a Rigidbody2D on every child, and
                    // at least six children for GetChild(5).
                    collision.gameObject.transform.parent.GetChild(a).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePosition;




                }
                collision.gameObject.transform.parent.GetChild(5).GetChild(0).GetChild(0).gameObject.SetActive(true);
                // The grandparent must carry laserWay; way1 sends level-complete after 2 more
                // seconds.
                gameObject.transform.parent.parent.GetComponent<laserWay>().way1();


            }, 0.2f));
        }
    }
}
