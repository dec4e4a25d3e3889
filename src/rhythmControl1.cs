/*
 * Runs the first drag stage. Start hides every hint in images and images1, then shows images[0].
 * When the object named Mouth enters, dragging stops, Mouth's parent snaps to pos, control[0]'s
 * BoxCollider is switched off and control[1]'s BoxCollider2D on, and hint images[1] replaces
 * images[0].
 */
using UnityEngine;

public class rhythmControl1 : define
{
    /// <summary>
    /// 结束坐标//第一段结束坐标
    /// </summary>
    public GameObject pos;
    // Start is called before the first frame update
    void Start()
    {
        foreach (GameObject obj in images)
        {
            obj.SetActive(false);
        }
        foreach (GameObject obj in images1)
        {
            obj.SetActive(false);
        }
        images[0].SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.name=="Mouth")
        {
            MouthMove.dragEnabled = false;
            images[0].SetActive(false);
            collision.gameObject.transform.parent.position = pos.transform.position;
            control[0].GetComponent<BoxCollider>().enabled = false;         
            control[1].GetComponent<BoxCollider2D>().enabled = true;
            images[1].SetActive(true);
        }
    }
   
}
