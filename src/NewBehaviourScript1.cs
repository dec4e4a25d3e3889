using UnityEngine;

public class NewBehaviourScript1 : MonoBehaviour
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
        if (collision.gameObject.tag == "X")
        {
            // Turns off the polygon collider of any "X"-tagged object that enters; that object
            // needs one.
            collision.gameObject.GetComponent<PolygonCollider2D>().enabled = false;
        }
    }
}
