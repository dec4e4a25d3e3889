using UnityEngine;

public class generate : MonoBehaviour
{
    public GameObject[] obj;
    public GameObject pos;
    public float speed;

    // Start is called before the first frame update
    void Start()
    {
        Way();
    }
    void Way()
    {
      // Random.Range with ints leaves out the top value, so only obj[0] to obj[3] are picked and
      // obj needs at least four entries.
      GameObject gameobj= Instantiate(obj[Random.Range(0,4)]);
        // worldPositionStays is false, so the copy keeps the prefab's local layout under pos.
        gameobj.transform.SetParent(pos.transform,false);
        gameobj.SetActive(true);
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate
        {
            // Re-schedules itself every speed seconds for as long as the object lives.
            Way();

        }, speed));
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
