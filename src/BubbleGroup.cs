using UnityEngine;
using System;

public class BubbleGroup : MonoBehaviour
{
    public GameObject Obj;
    // Start is called before the first frame update
    void Start()
    {
        // Spawns 50 copies of Obj as children.
        for (int i = 0; i < 50; i++)
        {
            spawnBubble();
        }
    }

    private void spawnBubble()
    {
        GameObject region = GameObject.Instantiate(Obj);
        region.SetActive(true);
        region.transform.SetParent(gameObject.transform, false);
        // x is -2.0 to 1.9 and y is -1.0 to 2.9, in 0.1 steps; the integer Range excludes its max.
        region.transform.position = new Vector3(UnityEngine.Random.Range(-20, 20) / 10f, UnityEngine.Random.Range(-10, 30) / 10f, region.transform.position.z);
        // The target scale is 0.150 to 0.299.
        float targetScale = UnityEngine.Random.Range(150, 300) / 1000f;
        grow(region, targetScale);
    }

    private void grow(GameObject region, float targetScale)
    {
        // Each growth step waits a new random 0.1 to 0.99 s, then 0.1 s more. It adds 0.01 to x
        // and y (and 1 to z) until x exceeds targetScale.
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
        {
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                if (region.transform.localScale.x > targetScale)
                {
                    return;
                }
                else
                {
                    region.transform.localScale += new Vector3(0.01f, 0.01f, 1);
                    grow(region, targetScale);
                }
            }, 0.1f));
        }, UnityEngine.Random.Range(10, 100) / 100f));
    }

    // Update is called once per frame
    void Update()
    {

    }
}
