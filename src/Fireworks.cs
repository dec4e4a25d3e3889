/*
 * Switches on up to three effect objects in a staggered order: the first at once, and the second
 * and third through DelayToInvoke coroutines that this component starts.
 */
using UnityEngine;

public class Fireworks : MonoBehaviour
{
    public GameObject[] obj;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void WayFireworks() 
    {
        // Entries past index 2 are never activated. With a shorter array the later branches simply
        // never run, so nothing is indexed out of range.
        for (int i = 0; i < obj.Length; i++)
        {
            if (i == 0)
            {
                obj[0].gameObject.SetActive(true);
            }
            else if (i == 1) {
                // The delays are 0.3 and 0.6, so the three effects appear as a cascade rather than
                // all together.
                StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                {
                    obj[1].gameObject.SetActive(true);
                }, 0.3f));
            }
            else if (i == 2)
            {
                StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                {
                    obj[2].gameObject.SetActive(true);
                }, 0.6f));
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
