using UnityEngine;
using UnityEngine.UIElements;

public class animatioControl2 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The parent animator starts in "State".
        transform.parent.GetComponent<Animator>().Play("State");
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 非無限軌道動畫
    /// </summary>
    public void animatioWay()
    {
        // Holds "bool1" true for 0.3 s so the animator plays its triggered state once and returns.
        // animatioControl3 calls this.
        transform.parent.GetComponent<Animator>().SetBool("bool1", true);
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
        {
            transform.parent.GetComponent<Animator>().SetBool("bool1", false);
        }, 0.3f));
    }
}
