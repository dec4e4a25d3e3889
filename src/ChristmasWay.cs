/*
 * On the first "Level" trigger contact, freezes every Rigidbody2D under the contact's parent,
 * shows a nested child of that parent, and posts TheInterfaceConversion with type Level and type1
 * true two seconds later. hitState starts at 1 and is raised on that first contact, so later
 * contacts do nothing.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ChristmasWay : define
{
    GameObject obj;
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
        if (collision.gameObject.tag == "Level")
        {
            if (hitState == 1)
            {
                hitState++;
                for (int i = 0; i < collision.gameObject.transform.parent.childCount; i++)
                {
                    // FreezePosition locks x and y movement but leaves rotation free.
                    collision.gameObject.transform.parent.GetChild(i).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePosition;
                }
                // The parent needs at least six children and a path two levels deep below child 5,
                // otherwise GetChild throws before the notification is scheduled.
                collision.gameObject.transform.parent.GetChild(5).GetChild(0).GetChild(0).gameObject.SetActive(true);
                //发送通知
                StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                 {
                     Hashtable ht = new Hashtable();
                     ht.Add("type", (int)kManagements.Level);
                     ht.Add("type1", true);
                     PostNotification(kNotificationKeys.TheInterfaceConversion, ht);
                 }, 2f));
            }

        }
    }

    void way()
    {
        if (obj.transform.GetChild(5).GetChild(0).GetChild(0).localScale.x < 28)
        {
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                obj.transform.GetChild(5).GetChild(0).GetChild(0).localScale += new Vector3(0.5f, 0.5f, 0);
                way();
            }, 0.001f));
        }
    }
    void way1()
    {
        if (obj.transform.GetChild(5).GetChild(0).GetChild(0).localScale.x > 0.05f)
        {
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                obj.transform.GetChild(5).GetChild(0).GetChild(0).localScale -= new Vector3(0.5f, 0.5f, 0);
                way1();
            }, 0.001f));
        }
    }
}
