using UnityEngine;

public class BubbleWay : define
{
    Sprite sp;
    // Start is called before the first frame update
    void Start()
    {
        sp = _gameManager._sp;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// A bubble (tag "X") gets its collider disabled so it cannot trigger again. It takes the _sp
    /// sprite and is destroyed 0.05 s later.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "X")
        {
            collision.gameObject.GetComponent<CircleCollider2D>().enabled = false;
            collision.gameObject.GetComponent<Bubble>().way1(sp);
            way(collision.gameObject);
        }
    }

    private void way(GameObject obj)
    {
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
        {
            obj.GetComponent<Bubble>().way();
        }, 0.05f));
    }
}
