using UnityEngine;

public class Map15 : MonoBehaviour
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
        if (collision.gameObject.tag == "Level")
        {
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                // The box collider is three levels up, on the great-grandparent. Moving this
                // object in the hierarchy changes which object is enabled.
                transform.parent.parent.parent.GetComponent<BoxCollider2D>().enabled = true;
            }, 3.6f));
        }
    }
}
