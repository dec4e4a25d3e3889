/*
 * Opens a tap window on the hand. While the Level-tagged object named chain 6 is inside this
 * trigger, control[1]'s BoxCollider2D is enabled and image is shown, and leaving turns both off
 * again.
 */
using UnityEngine;

public class rhythmControl : define
{
    public GameObject image;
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
        if (collision.gameObject.tag == "Level" && collision.gameObject.name=="chain 6")
        {
            control[1].GetComponent<BoxCollider2D>().enabled = true;
            image.SetActive(true);
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level" && collision.gameObject.name == "chain 6")
        {
            control[1].GetComponent<BoxCollider2D>().enabled = false;
            image.SetActive(false);
        }
    }

}
