/*
 * Reverses what barbecue does. When a "NO"-tagged object leaves this trigger, every object under
 * its parent is tagged "Level" again, and both rope materials switch back to the player's
 * rope_<MeatDataNumber> skin. The parent's bool1 is set for 0.3 s, then cleared, and
 * animatioControl2.animatioWay sets it for another 0.3 s, so the parent must also carry
 * animatioControl2.
 */
using UnityEngine;

public class animatioControl3 : define
{
    // Start is called before the first frame update
    void Start()
    {
        transform.parent.GetComponent<Animator>().Play("State");

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "NO")
        {
            transform.parent.GetComponent<Animator>().SetBool("bool1", true);
            for (int i = 0; i < collision.gameObject.transform.parent.childCount; i++)
            {
                collision.gameObject.transform.parent.GetChild(i).gameObject.tag = "Level";
            }
            collision.gameObject.transform.parent.GetComponent<UseLineRenderer>().ropeMaterial = (Material)Resources.Load("picture/getthecheesetosickbay/rope_" + _playerCache._playerData.MeatDataNumber);
            collision.gameObject.transform.parent.GetComponent<LineRenderer>().material = (Material)Resources.Load("picture/getthecheesetosickbay/rope_" + _playerCache._playerData.MeatDataNumber);
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                transform.parent.GetComponent<Animator>().SetBool("bool1", false);
                transform.parent.GetComponent<animatioControl2>().animatioWay();
            }, 0.3f));
        }
    }
}
