using UnityEngine;
using UnityEngine.UI;

public class bubbleExcel : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Self-destructs 10 seconds after Start.
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
        {
            DestroyObj();
        }, 10));
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void DestroyObj()
    {

        Destroy(this.gameObject);
    }
}
