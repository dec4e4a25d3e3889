using UnityEngine;

/// <summary>
/// No logic. It only holds the AC clip list for the Inspector.
/// </summary>
public class ToDelete : define
{
    public AudioClip[] AC;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
