using UnityEngine;

public class Produce : define
{
    /// <summary>
    /// 掉落物品的起始位置
    /// </summary>
    public GameObject[] obj;
    /// <summary>
    /// 父物体
    /// </summary>
    public GameObject[] objs;

    // Start is called before the first frame update
    void Start()
    {
        // The meat count sets how many items fall: up to 50 gives 15, 51 to 100 gives 30, above
        // 100 gives 50.
        if (_playerCache._playerData.TheAmountOfMeat <= 50)
        {
            SpawnItems(15, 0.2f);
        }
        else if (_playerCache._playerData.TheAmountOfMeat > 50 && _playerCache._playerData.TheAmountOfMeat <= 100)
        {
            SpawnItems(30, 0.2f);
        }
        else
        {
            SpawnItems(50, 0.2f);
        }
    }
    /// <summary>
    /// Item i spawns at interval*i seconds. For example, 15 items at 0.2 finish at 2.8 s.
    /// </summary>
    void SpawnItems(int count,float interval) {
        for (int i = 0; i < count; i++)
        {
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                // Range(0,3) yields 0 to 2, so obj and objs need three paired entries.
                int index = UnityEngine.Random.Range(0, 3);
                GameObject item = Instantiate(obj[index]);
                item.transform.SetParent(objs[index].transform, false);
                // SetParent with false keeps local values, so the clone is moved to the template's
                // world position afterwards.
                item.transform.position = obj[index].transform.position;
                item.SetActive(true);
            }, interval*i));
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
