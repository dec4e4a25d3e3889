using UnityEngine;

public class Map10 : define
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
            // Reports obstacle 9, then disables its own collider so later entries report nothing.
            _gameManager.MainUI.gameObject.GetComponent<MapEvent>().HurdlesEvent("9", 9);
            GetComponent<CircleCollider2D>().enabled = false;
        }
    }

}
