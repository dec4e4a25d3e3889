using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

public class LevelManager : define
{
    public GameObject level;
    public GameObject imageOBJ;
    /// <summary>
    /// 中文图//0生日//1找医生//2中间箭头//3液体电量//4中间液体
    /// </summary>
    public Sprite[] imagesSpriteZ;
    /// <summary>
    /// 英文图 //0星星//1液体电量//2中间液体//3表//4星星//5表
    /// </summary>
    public Sprite[] imagesSpriteY;
    /// <summary>
    /// The tutorial hints of levels 2 and 3, shared through define.images and define.images1.
    /// </summary>
    public GameObject[] hintImages, hintImages1;
    void Awake()
    {
        images = hintImages;
        images1 = hintImages1;
    }
    void Start()
    {
        // Only sprites 0 and 1 are used. imageOBJ needs two children with an Image, and each array
        // needs at least two sprites.
        if (GameManager.isChineseVersion)
        {
            imageOBJ.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = imagesSpriteZ[0];
            imageOBJ.transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().sprite = imagesSpriteZ[1];
        }
        else
        {
            imageOBJ.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = imagesSpriteY[0];
            imageOBJ.transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().sprite = imagesSpriteY[1];
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
