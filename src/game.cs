using UnityEngine;

/// <summary>
/// Adds nothing beyond define. Start and Update are empty.
/// </summary>
public class game : define
{
    // Start is called before the first frame update
    void Start()
    {
             
    }

    // Update is called once per frame
    void Update()
    {
        
    }

   
}
