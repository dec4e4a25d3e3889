using UnityEngine;

public class RandomColorWay : define
{
    public GameObject[] OBJ;
    // Start is called before the first frame update
    void Start()
    {
        TintTiles();
    }

    // Update is called once per frame
    void Update()
    {
    }

    void TintTiles()
    {
        foreach (GameObject item in OBJ)
        {
            Color colorRandom = RandomColor1();
            // Alpha is fixed at 0.12 so the tiles stay faint. The tint changes every 1 s, because
            // TintTiles reschedules itself.
            item.GetComponent<UnityEngine.UI.Image>().color = new Color(colorRandom.r, colorRandom.g, colorRandom.b, 0.12f);
        }
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
        {
            TintTiles();
        }, 1f));

    }
}
