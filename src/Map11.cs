using UnityEngine;

public class Map11 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag=="Level")
        {
            // Each hit queues its own 3.6 s timer. Enabling the parent's box collider again has no
            // further effect.
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                transform.parent.GetComponent<BoxCollider2D>().enabled = true;
            }, 3.6f));
        }
    }
}
