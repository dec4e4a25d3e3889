/*
 * Repeatedly spawns copies of the data objects under pos, one round after each delay of
 * createe_speed. Each round then points Bubble.target at the first child of the latest copy not
 * tagged "X".
 */
using UnityEngine;

public class createBubble : MonoBehaviour
{
    public GameObject pos;
    public  GameObject[] data;
    public float createe_speed;
    /// <summary>
    /// Static, so every createBubble instance writes the same two slots: slot 0 holds the last copy
    /// tagged "X" and slot 1 the last copy with any other tag.
    /// </summary>
    static  GameObject[] latestCopies=new GameObject[2];

    // Start is called before the first frame update
    void Start()
    {
        createWay();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void createWay()
    {
        
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate
        {
            foreach (GameObject obj in data)
            {
                GameObject obj1 = Instantiate(obj);
                obj1.transform.position = obj.transform.position;
               obj1.transform.SetParent(pos.transform,true);
            
                obj1.SetActive(true);
                if (obj1.tag == "X")
                {
                    latestCopies[0] = obj1;
                }
                else {
                    latestCopies[1] = obj1;
                }

            }

            Bubble.target = latestCopies[1].transform.GetChild(0);
            createWay();

        }, createe_speed));
    }

}
