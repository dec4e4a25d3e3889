using UnityEngine;

public class person : MonoBehaviour
{
    private int boolint;
    void Start()
    {
        boolint = 1;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
   {
        // boolint goes from 1 to 2 only on the first "Level" contact. Later contacts change
        // nothing.
        if (collision.gameObject.tag == "Level" && boolint == 1)
        {
            boolint += 1;
        }
   }
}
