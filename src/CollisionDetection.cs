using UnityEngine;

public class CollisionDetection : MonoBehaviour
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
        // Releases the grandparent's first child's joint after a random delay: Range(1,20)/10
        // gives 0.1 to 2.0 s.
        if (collision.gameObject.tag== "Level")
        {
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() => {
                transform.parent.parent.GetChild(0).GetComponent<SpringJoint2D>().enabled = false;
            }, UnityEngine.Random.Range(1f,20)/10f));
        }
    }
}
