/*
 * Makes the parent's Image partly visible while a "Level"-tagged body touches this collider. This
 * happens only when the parent's ObjectWinAndHideDisplay mode is ShowHiddenFiles.
 */
using UnityEngine;
using UnityEngine.UI;

public class WinAndHideDisplayWay : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
  
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Level" && transform.parent.GetComponent<ObjectWinAndHideDisplay>().Object == ObjectWinAndHideDisplay.WinAndHideDisplay.ShowHiddenFiles)
        {
            // Keeps the parent's RGB and sets alpha to 0.3.
            transform.parent.GetComponent<Image>().color = new Color(transform.parent.GetComponent<Image>().color.r, transform.parent.GetComponent<Image>().color.g, transform.parent.GetComponent<Image>().color.b,  .3f);
        }
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Level" && transform.parent.GetComponent<ObjectWinAndHideDisplay>().Object == ObjectWinAndHideDisplay.WinAndHideDisplay.ShowHiddenFiles)
        {
            // On separation alpha goes to 0, whatever it was before contact.
            transform.parent.GetComponent<Image>().color = new Color(transform.parent.GetComponent<Image>().color.r, transform.parent.GetComponent<Image>().color.g, transform.parent.GetComponent<Image>().color.b, 0);
        }
    }
}
