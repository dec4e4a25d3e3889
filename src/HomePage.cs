/*
 * Localises the home page. Awake caps the frame rate at 60. Start gives each imagess entry the
 * sprite at the same index from imagesSpriteZ when GameManager.isChineseVersion is true, and from
 * imagesSpriteY otherwise.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HomePage : define
{
    /// <summary>
    /// 中文图//0生日//1找医生//2中间箭头//3液体电量//4中间液体
    /// </summary>
    public Sprite[] imagesSpriteZ;
    /// <summary>
    /// 英文图 //0星星//1液体电量//2中间液体//3表//4星星//5表
    /// </summary>
    public Sprite[] imagesSpriteY;
    /// <summary>
    /// 开始游戏
    /// </summary>
    public UnityEngine.UI.Button startGame;
    /// <summary>
    /// 图片数组
    /// </summary>
    public GameObject[] imagess;
    #region 生命周期
    void Start()
    {

        if (GameManager.isChineseVersion)
        {
            // Both sprite arrays need at least imagess.Length entries, or the loop throws
            // IndexOutOfRangeException.
            for (int i = 0; i < imagess.Length; i++)
            {
                imagess[i].GetComponent<Image>().sprite = imagesSpriteZ[i];
            }
        }
        else
        {
            for (int i = 0; i < imagess.Length; i++)
            {
                imagess[i].GetComponent<Image>().sprite = imagesSpriteY[i];
            }

        }

    }
    private void Awake()
    {
        //控制帧数60帧
        Application.targetFrameRate = 60;
    }
    // Update is called once per frame
    void Update()
    {

    }
    #endregion
}
