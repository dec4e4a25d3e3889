using UnityEngine;

public class RandomColorWay : define
{
    public GameObject[] OBJ;
    // Start is called before the first frame update
    void Start()
    {
        way();
    }

    // Update is called once per frame
    void Update()
    {
    }

    void way()
    {
        foreach (GameObject item in OBJ)
        {
            Color colorRandom = RandomColor1();
            // Alpha is fixed at 0.12 so the tiles stay faint. The tint changes every 1 s, because
            // way reschedules itself.
            item.GetComponent<UnityEngine.UI.Image>().color = new Color(colorRandom.r, colorRandom.g, colorRandom.b, 0.12f);
        }
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
        {
            way();
        }, 1f));

    }
}
