using System.Collections;
using UnityEngine;

public class laserWay : define
{
    public GameObject[] Obj;
    int beamIndex;

    // Start is called before the first frame update
    void Start()
    {
        way();
       
    }

    // Update is called once per frame
    void Update()
    {
      
    }
    /// <summary>
    /// Every 1.5 seconds it lights one beam for 0.5 seconds: wait 0.5, show Obj[beamIndex], hide
    /// all at 1.0, repeat at 1.5.
    /// </summary>
    void way()
    {
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate
        {
                for (int a = 0; a < Obj.Length; a++)
                {
                    // Shows only the beam at beamIndex; the others are turned off.
                    if (beamIndex == a)
                    {
                        Obj[a].SetActive(true);
                    }
                    else
                    {
                        Obj[a].SetActive(false);
                    }
                }
            
            beamIndex++;
                // The cycle wraps at 4 whatever the length of Obj, so with fewer than four beams
                // some steps show none and with more the extras never light.
                if (beamIndex>=4)
                {
                    beamIndex=0;
                }
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate
            {
                for (int a = 0; a < Obj.Length; a++)
                {
                    
                        Obj[a].SetActive(false);
                    
                }
            }, 0.5f));

            StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate
            {
                way();

            }, 1));
        }, 0.5f));
    }
    /// <summary>
    /// Called from laser after the pieces freeze; sends the interface switch 2 seconds later.
    /// </summary>
    public void way1()
    {
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate
        {


            Hashtable ht = new Hashtable();
            ht.Add("type", (int)kManagements.Level);
            ht.Add("type1", true);
            PostNotification(kNotificationKeys.TheInterfaceConversion, ht);







        }, 2));
    }
}
