using UnityEngine;

public class person : MonoBehaviour
{
    private int hitState;
    void Start()
    {
        hitState = 1;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
   {
        // hitState goes from 1 to 2 only on the first "Level" contact. Later contacts change
        // nothing.
        if (collision.gameObject.tag == "Level" && hitState == 1)
        {
            hitState += 1;
        }
   }
}
