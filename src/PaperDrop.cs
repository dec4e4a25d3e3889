using UnityEngine;

public class PaperDrop : MonoBehaviour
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
        // Touching a Level trigger releases this object's spring joint after 0.3 s, so it falls.
        if (collision.gameObject.tag== "Level")
        {
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() => {
                GetComponent<SpringJoint2D>().enabled = false;
            },0.3f));
        }
    }
}
