using UnityEngine;

public class transmission : MonoBehaviour
{

    public GameObject[] pos;


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void PoseWay(int i)
    {
        // i must be a valid index into pos; portal passes 0 to data-1.
        pos[i].SetActive(true);
    }
}
