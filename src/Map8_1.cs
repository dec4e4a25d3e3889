using UnityEngine;

public class Map8_1 : define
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
            _gameManager.MainUI.gameObject.GetComponent<MapEvent>().HurdlesEvent("7", 7);

            // Deactivating the whole object stops further triggers, so obstacle 7 is reported
            // once.
            gameObject.SetActive(false);
        }
    }
}
