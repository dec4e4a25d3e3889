using UnityEngine;

/// <summary>
/// No logic. It only holds the sj joint list set in the Inspector.
/// </summary>
public class MeatS : define
{
    public SpringJoint2D[] sj;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
