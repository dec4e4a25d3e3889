using UnityEngine;

public class Map8 : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject obj;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level")
        {
            // obj appears 3 s after a "Level" object enters; each further entry queues another
            // activation.
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                obj.SetActive(true);
            }, 3f));
        }
    }
}
