using UnityEngine;

public class Map6 : define
{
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
        if (collision.gameObject.tag == Tag.Level)
        {
            // Counts only while the sibling "chain 6" still has its spring joint enabled. The
            // trigger stays live, so it can report again.
            if (collision.gameObject.transform.parent.Find("chain 6").GetComponent<SpringJoint2D>().enabled == true)
            {
                _gameManager.MainUI.gameObject.GetComponent<MapEvent>().HurdlesEvent("6", 6);
            }

        }
    }

}
