using UnityEngine;

public class Map1 : define
{
    public int judge;
    // Start is called before the first frame update
    void Start()
    {
        judge = 0 ;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Counts every time a "Level" object stops touching this one; it is reset only in Start.
    /// </summary>
    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Level")
        {
            judge++;
        }
    }
}
