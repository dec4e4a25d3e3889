/*
 * While a piece named "chain 6" and tagged Level stays inside this trigger, the SpringJoint2D
 * distance grows each physics step and every sibling of that piece gets drag 2. When it leaves,
 * the distance snaps to 0, drag returns to 0 and a sound plays.
 */
using DG.Tweening;
using UnityEngine;

public class crowbar : define
{
    bool lengthening;
    int stayCount,exitCount;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void FixedUpdate()
    {
        if (lengthening==true)
        {
            // Grows by 0.005 per FixedUpdate, so at 50 physics steps a second the distance grows
            // by 0.25 units a second.
            transform.GetComponent<SpringJoint2D>().distance += 0.005f;
        }
 

    }
    private void OnTriggerStay2D(Collider2D collision)
    {
       
        // stayCount and exitCount make this enter-like and once only; they go back to 0 one second
        // after the exit, which re-arms it.
        if (collision.gameObject.tag == "Level" && collision.gameObject.name ==  "chain 6"&&stayCount==0)
        {
            stayCount++;
            lengthening = true;
            for (int i = 0; i < collision.gameObject.transform.parent.childCount; i++)
            {
                collision.gameObject.transform.parent.GetChild(i).transform.GetComponent<Rigidbody2D>().drag =2;
            }
        }
    
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {

    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level" && collision.gameObject.name == "chain 6"&&exitCount==0)
        {
            exitCount++;
            lengthening = false;
            // Setting the distance and the drag back to 0 undoes both changes made while the piece
            // stayed inside.
            transform.GetComponent<SpringJoint2D>().distance = 0;
            for (int i = 0; i < collision.gameObject.transform.parent.childCount; i++)
            {
                collision.gameObject.transform.parent.GetChild(i).transform.GetComponent<Rigidbody2D>().drag = 0;
            }
          
            _gameManager.Music.PlayOneShot(_gameManager.Musics[5]);
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate
            {

                stayCount = 0;
                exitCount = 0;
            }, 1));
         
        }
    }
}
