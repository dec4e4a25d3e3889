using UnityEngine;

/// <summary>
/// No behaviour. Attaching it adds nothing at runtime.
/// </summary>
public class rhythmControl4 : MonoBehaviour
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
