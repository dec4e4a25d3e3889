using UnityEngine;

public class colliderWay2 : define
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
            // There is no guard, so every "Level" entry sets the static flag, and nothing here
            // ever sets it back.
            shiftWay1.levelEntered = true;
        }
    }
}
