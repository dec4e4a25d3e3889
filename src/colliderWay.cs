using UnityEngine;

/// <summary>
/// Frees the parent the first time it touches something tagged "Level".
/// </summary>
public class colliderWay : MonoBehaviour
{
    /// <summary>
    /// The value 1 means the component is still armed; after the first hit it is 2 and never
    /// resets.
    /// </summary>
    int hitState;
    // Start is called before the first frame update
    void Start()
    {
        hitState = 1;
    }

    // Update is called once per frame
    void Update()
    {
        
        
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        
        if (collision.gameObject.tag == "Level" && hitState == 1)
        {
            
            // Turned off before the body is added, so this collider does not push against the
            // freshly simulated parent.
            GetComponent<PolygonCollider2D>().enabled = false;
            // AddComponent gives a second body if the parent already has one, so the one-shot
            // guard must stay.
            transform.parent.gameObject.AddComponent<Rigidbody2D>();
            
            hitState ++;
        }

    }
}
