using UnityEngine;

public class lineation : MonoBehaviour
{
    public Transform[] v3;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Rebuilt every frame so the line follows both transforms. v3 needs at least two entries.
        Vector3[] v3s = new Vector3[2];
        v3s[0] = v3[0].position;
        v3s[1] = v3[1].position;
        GetComponent<LineRenderer>().SetPositions(v3s);
    }
}
