using UnityEngine;

public class portal1 : define
{
    public GameObject box;

    /// <summary>
    /// 1 until the first "chain 6" enters, then 2, so this fires only once.
    /// </summary>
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
                // Hides the chain's whole parent before revealing box.
                collision.gameObject.transform.parent.gameObject.SetActive(false);

                box.SetActive(true);

                hitState += 1;

            }
        }
    }
}
