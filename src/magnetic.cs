/*
 * Rotates an object a quarter turn every 1.5 s until a Level-tagged body enters it. It then
 * freezes that body's group and, 2 s later, posts a notification to switch interfaces.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;

public class magnetic : define
{
    /// <summary>
    /// Static, so all magnetic instances share it: one hit stops every one of them rotating, and
    /// each Start resets it to 1.
    /// </summary>
    static public int hitState;

    private void Start()
    {
        hitState = 1;
        Way();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Way()
    {
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
        {
            // Re-arms only while hitState is 1. Each 1.5 s tick adds a quarter turn clockwise over
            // 0.5 s.
            if (hitState == 1)
            {
                transform.DORotate(new Vector3(0, 0, -90), 0.5f, RotateMode.LocalAxisAdd);

                Way();
            }


        }, 1.5f));
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level")
        {
            hitState += 1;
            for (int i = 0; i < collision.gameObject.transform.parent.childCount; i++)
            {

                // Every sibling under the hit object's parent must carry a Rigidbody2D.
                collision.gameObject.transform.parent.GetChild(i).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePosition;
            }

            // The nested child may not exist; any exception here is swallowed, so the notification
            // below is still scheduled.
            try
            {
                collision.gameObject.transform.parent.GetChild(5).GetChild(0).GetChild(0).gameObject.SetActive(true);
            }
            catch (System.Exception)
            {
            }
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                Hashtable data = new Hashtable();

                data.Add("type", (int)kManagements.Level);
                data.Add("type1", true);
                PostNotification(kNotificationKeys.TheInterfaceConversion, data);
            }, 2f));

        }
    }


}
