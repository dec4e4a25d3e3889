using UnityEngine;

public class animatioControl : MonoBehaviour
{
   
    // Start is called before the first frame update
    void Start()
    {
        // The parent's Animator must contain a state named State.
        transform.parent.GetComponent<Animator>().Play("State");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        // Leaving a Level trigger sets bool1 for 0.5 s, then clears it, giving one short pulse.
        if (collision.gameObject.tag=="Level")
            way();
    }
    /// <summary>
    /// The same pulse, started by PointerDownWay and feather.
    /// </summary>
    public void way()
    {
        {
            transform.parent.GetComponent<Animator>().SetBool("bool1", true);
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() => {                
                transform.parent.GetComponent<Animator>().SetBool("bool1", false);
            },0.5f));
        }
    }


}
