/*
 * Runs the second drag stage like rhythmControl1, but starts with hint images1[0]. When Mouth
 * enters, dragging stops, its parent snaps to pos, control[0]'s BoxCollider is disabled and
 * control[1]'s BoxCollider2D enabled. Hint images1[1] is shown only when intImage is 1.
 */
using UnityEngine;

public class rhythmControl2 : define
{  
    /// <summary>
    /// 第二段结束坐标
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
        images1[0].SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.name == "Mouth")
        {
            MouthMove.dragEnabled = false;
            images1[0].SetActive(false);
            collision.gameObject.transform.parent.position = pos.transform.position;
            control[0].GetComponent<BoxCollider>().enabled = false;
            control[1].GetComponent<BoxCollider2D>().enabled = true;
            // For intImage 2, HandWay.Start hides images1[1] instead.
            if (intImage == 1)
            {
                control[1].GetComponent<BoxCollider2D>().enabled = true;
                images1[1].SetActive(true);
            }
        }
    
    }
}
