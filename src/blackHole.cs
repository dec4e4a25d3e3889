using UnityEngine;
using UnityEngine.UI;

public class blackHole : MonoBehaviour
{
    public float moveSpeed;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Each physics step a rope segment stays inside, it is pulled toward this centre with force
    /// moveSpeed. Normalizing makes the force independent of distance.
    /// </summary>
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level")
        {
            Vector3 pos = transform.position - collision.gameObject.transform.position;
            collision.gameObject.GetComponent<Rigidbody2D>().AddForce(pos.normalized * moveSpeed);
        }
    }
}
