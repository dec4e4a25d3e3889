/*
 * Unfreezes a piece when it collides with an object tagged Level, and two named pieces also
 * unfreeze two named siblings: "Image (10)" frees "Image (9)" and "Image (8)", and "8" frees "7"
 * and "6".
 */
using UnityEngine;

public class coralWay : MonoBehaviour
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
        if (collision.gameObject.tag == "Level" )
        {
            
            gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            if (gameObject.name== "Image (10)")
            {
                // Transform.Find returns null when a sibling is missing, and the GetComponent call
                // on it then throws. There is no once-only guard, so each later Level collision
                // repeats these writes.
                gameObject.transform.parent.Find("Image (9)").GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                gameObject.transform.parent.Find("Image (8)").GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            }
            if (gameObject.name == "8")
            {
                gameObject.transform.parent.Find("7").GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                gameObject.transform.parent.Find("6").GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            }
        }
    }
   
  
}
