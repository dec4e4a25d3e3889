/*
 * Drives two alternating sets of lights on a timer. lightWay schedules two delayed callbacks at
 * once. After speed seconds, light3 and light4 switch on and light1 and light2 switch off. After 2
 * × speed seconds the groups swap and lightWay runs again, so the cycle repeats with period 2 ×
 * speed. With speed 1, groups 3 and 4 light at 1 s and groups 1 and 2 at 2 s, then again at 3 s
 * and 4 s.
 */
using UnityEngine;
using DG.Tweening;

public class Manager : MonoBehaviour
{
    /// <summary>
    /// Half the cycle period in seconds; it is read each time lightWay runs, so a change applies
    /// from the next cycle.
    /// </summary>
    public float speed;

    public GameObject[] light1;
    public GameObject[] light2;
    public GameObject[] light3;
    public GameObject[] light4;


    // Start is called before the first frame update
    void Start()
    {
        lightWay();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void lightWay()
    {
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
        {

            // Each light needs a first child holding a CircleCollider2D and a child of its own;
            // radius 0 leaves no touch area and the grandchild is hidden with it.
            foreach (GameObject item in light1)
            {
                item.transform.GetChild(0).GetComponent<CircleCollider2D>().radius = 0;
                item.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
            }
            foreach (GameObject item in light2)
            {
                item.transform.GetChild(0).GetComponent<CircleCollider2D>().radius = 0;
                item.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
            }

            foreach (GameObject item in light3)
            {
                item.transform.GetChild(0).GetComponent<CircleCollider2D>().radius = 0.435f;
                item.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
            }
            foreach (GameObject item in light4)
            {
                item.transform.GetChild(0).GetComponent<CircleCollider2D>().radius = 0.435f;
                item.transform.GetChild(0).GetChild(0).gameObject.SetActive(true) ;
            }

        }, speed * 1));

        StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
        {

            foreach (GameObject item in light1)
            {
                item.transform.GetChild(0).GetComponent<CircleCollider2D>().radius = 0.435f;
                item.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
            }
            foreach (GameObject item in light2)
            {
                item.transform.GetChild(0).GetComponent<CircleCollider2D>().radius = 0.435f;
                item.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
            }

            foreach (GameObject item in light3)
            {
                item.transform.GetChild(0).GetComponent<CircleCollider2D>().radius = 0;
                item.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
            }
            foreach (GameObject item in light4)
            {
                item.transform.GetChild(0).GetComponent<CircleCollider2D>().radius = 0;
                item.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
            }

            // The next cycle's two callbacks are scheduled from here, so its timing counts from
            // this moment.
            lightWay();

        }, speed * 2));
    }
}
