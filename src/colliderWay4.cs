using UnityEngine;

public class colliderWay4 : MonoBehaviour
{
   

    // Start is called before the first frame update
    void Start()
    {
      

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Any contact with "player1" removes the grandparent object, which this component itself sits
    /// under.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {

        if (collision.gameObject.tag == "player1")
        {
            
                // The parent and grandparent must exist, or accessing the grandparent throws.
                Destroy(this.transform.parent.parent.gameObject);
        
        }

    }
}
