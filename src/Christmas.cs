/*
 * Gives other code three calls: way pauses this object's Animator, way1 resumes it at normal
 * speed, and way2 posts TheInterfaceConversion with type Level.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Christmas : define
{

    // Use this for initialization
    void Start()
    {



    }

    // Update is called once per frame
    void Update()
    {

    }

    public void way()
    {
        GetComponent<Animator>().speed = 0;
    }

    public void way1()
    {
        GetComponent<Animator>().speed = 1;
    }

    public void way2()
    {
        Hashtable ht = new Hashtable();
        ht.Add("type", (int)kManagements.Level);
        PostNotification(kNotificationKeys.TheInterfaceConversion, ht);
    }
}
