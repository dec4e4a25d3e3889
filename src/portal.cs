/*
 * Reacts once to the Level-tagged object named "chain 6": hides that object's parent, activates a
 * random target through the parent's transmission and turns off box.
 */
using UnityEngine;

public class portal : MonoBehaviour
{
    public BoxCollider2D box;
    public int data;

    int hitState;
    // Start is called before the first frame update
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
        if (collision.gameObject.tag == "Level")
        {
            if (collision.gameObject.name == "chain 6" && hitState == 1)
            {
                collision.gameObject.transform.parent.gameObject.SetActive(false);

                // The int overload excludes the upper bound, so data 3 picks index 0, 1 or 2.
                transform.parent.GetComponent<transmission>().PoseWay(Random.Range(0,data));

                box.enabled = false;
                hitState += 1;

            }
        }
    }
}
