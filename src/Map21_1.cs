using UnityEngine;

public class Map21_1 : define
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
        if (collision.gameObject.tag == "Level")
        {
            // Reports obstacle 23 and then disables its own box collider, so later entries report
            // nothing.
            _gameManager.MainUI.gameObject.GetComponent<MapEvent>().HurdlesEvent("23", 23);
            GetComponent<BoxCollider2D>().enabled = false;
        }
    }

}
