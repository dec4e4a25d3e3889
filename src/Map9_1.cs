using UnityEngine;

public class Map9_1 : define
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
            _gameManager.MainUI.gameObject.GetComponent<MapEvent>().HurdlesEvent("21", 21);
            // Deactivating the whole object stops further triggers, so obstacle 21 is reported
            // once.
            gameObject.SetActive(false);
        }
    }

}
