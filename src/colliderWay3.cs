using System.Collections;
using UnityEngine;

public class colliderWay3 : define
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
    /// <summary>
    /// The triggering object's parent must have at least six children, and child 5 must have two
    /// levels of children below it.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.gameObject.tag == "Level" && hitState == 1)
        {
            hitState++;
            // Runs after hitState goes up, so an exception in this loop still leaves the trigger
            // used.
            for (int a = 0; a < collision.gameObject.transform.parent.childCount; a++)
            {
                collision.gameObject.transform.parent.GetChild(a).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePosition;
               




            }
            collision.gameObject.transform.parent.GetChild(5).GetChild(0).GetChild(0).gameObject.SetActive(true);
            // Holds the level-complete notification back 2 seconds.
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate
            {
                


                Hashtable ht = new Hashtable();
                ht.Add("type", (int)kManagements.Level);
                ht.Add("type1", true);
                PostNotification(kNotificationKeys.TheInterfaceConversion, ht);






            }, 2));

        }

    }
}
