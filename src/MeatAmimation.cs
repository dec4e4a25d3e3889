using UnityEngine;

/// <summary>
/// No behaviour. It only exposes the zui reference in the Inspector.
/// </summary>
public class MeatAmimation : MonoBehaviour
{
    public Transform zui;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
