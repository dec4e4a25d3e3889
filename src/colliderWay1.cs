using System.Collections;
using UnityEngine;

public class colliderWay1 : define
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
    /// A stay callback, so it keeps being checked while the pieces overlap; hitState limits the
    /// effect to the first frame that matches.
    /// </summary>
    private void OnTriggerStay2D(Collider2D collision)
    {
        
        if (collision.gameObject.tag == "Level" && hitState == 1&& collision.gameObject.name== "chain 6")
        {
          
            // Every sibling of the chain needs a Rigidbody2D, or this loop throws.
            for (int a = 0; a < collision.gameObject.transform.parent.childCount; a++)
            {
                collision.gameObject.transform.parent.GetChild(a).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePosition;


            }
            // Turns on a nested child of the chain; the layout must have at least two levels below
            // it.
            collision.gameObject.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);

            // The level-complete signal waits 2 seconds so the frozen result stays on screen
            // first.
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate
            {




                GameManager.Map26 += 1;




                Hashtable ht = new Hashtable();
                // Type 103 with type1 true is the same payload that every win path here sends to
                // the interface switch.
                ht.Add("type", (int)kManagements.Level);
                ht.Add("type1", true);
                PostNotification(kNotificationKeys.TheInterfaceConversion, ht);




            }, 2));

            // A speed of 0 freezes the parent's animation where it is instead of resetting it.
            transform.parent.GetComponent<Animator>().speed = 0;
           

            hitState++;
        }

    }
}
