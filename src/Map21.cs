using UnityEngine;
using DG.Tweening;

public class Map21 : define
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
            // Disabled at once so only the first entry schedules the reveal; the "map" child
            // appears 4 s later.
            GetComponent<CircleCollider2D>().enabled = false;

            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                transform.Find("map").gameObject.SetActive(true);

            }, 4f));

        }
    }
}
