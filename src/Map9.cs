using UnityEngine;

public class Map9 : MonoBehaviour
{
    // Start is called before the first frame update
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

            // The reveal and the collider disable both wait 3 s, so every entry during that window
            // queues another timer.
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                transform.Find("map").gameObject.SetActive(true);
                GetComponent<BoxCollider2D>().enabled = false;

            }, 3f));

        }

    }
}
