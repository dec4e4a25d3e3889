using UnityEngine;

public class Map12 : define
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Reports obstacle 11 on every call; callers decide how often.
    /// </summary>
    public void way1()
    {
        _gameManager.MainUI.gameObject.GetComponent<MapEvent>().HurdlesEvent("11", 11);

    }
}
