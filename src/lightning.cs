/*
 * Flips every object in lightningObj between active and inactive, then schedules the next flip
 * after lightning_speet, so the set blinks for as long as this component runs. way sets
 * GameManager.secondsSinceTap to 1, switches the restart animator from bool1 to bool2, posts the
 * level interface notification and adds one to GameManager.failCount.
 */
using System.Collections;
using UnityEngine;

public class lightning : define
{
    public GameObject[] lightningObj;
    public float lightning_speet;
    // Start is called before the first frame update
    void Start()
    {
        lightningWay();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void lightningWay()
    {
        foreach (GameObject obj in lightningObj)
        {
            // Each object is inverted on its own, so objects that start in different states stay
            // out of step.
            if (obj.gameObject.activeSelf)
            {
                obj.gameObject.SetActive(false);
            }
            else
            {
                obj.gameObject.SetActive(true);

            }
        }
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate
        {
           
            
            lightningWay();

        }, lightning_speet));
    }
    public void way()
    {

        GameManager.secondsSinceTap = 1;

        GameManager.restartObj.GetComponent<Animator>().SetBool("bool1", false);
        GameManager.restartObj.GetComponent<Animator>().SetBool("bool2", true);
        Hashtable ht = new Hashtable();
        ht.Add("type", (int)kManagements.Level);
        ht.Add("type1", true);
        PostNotification(kNotificationKeys.TheInterfaceConversion, ht);




        GameManager.failCount++;

    }

}
