/*
 * Level picker alert. It loads every row of the minorlevel table once into AList, then builds
 * pages of 20 numbered buttons under pos, colouring each one by the lock state parsed from the
 * row's fourth column. Both page buttons first destroy the current buttons through the game
 * component on pos, then rebuild the range for the new page. The forward button caps the page
 * using intGame, the level count read from the game manager.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ChooseLevels : UIAlertLayer {
    public GameObject pos;
    public GameObject obj;
    /// <summary>
    /// Static, so it is shared by every instance, but Start resets it to 1.
    /// </summary>
    static int page = 0;
    public Button pageDown;                       // 上一页
    public Button previousPage;                     //下一页
    private int intGame;
    public Button goBack;                        //返回
    private ArrayList AList;
    void Start()
    {
        // intGame bounds forward paging: that handler never builds a button numbered above it.
        intGame = _gameManager.MinorCheckpointRecordNume;
        page = 1;
        dbAccess m_DataBase = new dbAccess();
        m_DataBase.OpenDB("test3.db");
        AList = m_DataBase.SingleSelectWhere("SELECT * FROM minorlevel");
        m_DataBase.CloseDB();
        // The first page always builds 20 buttons, indices 0 to 19, labelled 1 to 20.
        for (int i = 0; i < page * 20; i++)
        {
            GameObject gObj = Instantiate(obj);
            gObj.transform.parent = pos.transform;
            gObj.SetActive(true);

            gObj.transform.Find("Text").GetComponent<Text>().text =  (i + 1).ToString();
            gObj.transform.localScale = new Vector3(1, 1, 1);
            // Row i of the table backs button i, so the table order must match the level order.
            string[] row = (string[])AList[i];
            kAlert lockState = define.ParseEnum<kAlert>(row[3]);
            state(lockState, gObj.GetComponent<Image>());
        }

        pageDown.onClick.AddListener(() =>
        {
            pos.GetComponent<game>().DestroyObj1();
            // Stays at 1 on the first page; page 3 goes to 2 and rebuilds indices 20 to 39.
            if (page <= 1)
            {
                page = 1;
            }
            else
            {
                page--;
            }
            for (int i = (page * 20) - 20; i < page * 20; i++)
            {
                    GameObject gObj = Instantiate(obj);
                    gObj.transform.parent = pos.transform;
                gObj.SetActive(true);
                gObj.transform.Find("Text").GetComponent<Text>().text = (i + 1).ToString();
                gObj.transform.localScale = new Vector3(1, 1, 1);
                string[] row = (string[])AList[i];
                kAlert lockState = define.ParseEnum<kAlert>(row[3]);
                state(lockState, gObj.GetComponent<Image>());
            }
        });
        previousPage.onClick.AddListener(() =>
        {
            pos.GetComponent<game>().DestroyObj1();
            int nums = 0;
            // nums is the page count rounded up: intGame 45 gives 45 / 20 = 2, plus 1, so 3 pages.
            if (intGame % 20 == 0)
            {
                nums = intGame / 20;
            }
            else {
                nums = (intGame / 20)+1;
            }
            if (page >= nums)
            {
                page = nums;
            }

            else
            {
                page++;
            }
            int sum = 20;
            // The last page stops at intGame; with intGame 45 on page 3 the loop runs i from 40 to
            // 44, labelled 41 to 45.
            if (page * 20 > intGame)
            {
                sum = intGame;
            }
            else
            {
                sum = (page * 20);
            }
            for (int i = (page * 20) - 20; i < sum; i++)
            {
                    GameObject gObj = Instantiate(obj);
                gObj.transform.parent = pos.transform;
                gObj.SetActive(true);
                    gObj.transform.Find("Text").GetComponent<Text>().text =  (i + 1).ToString();
                    gObj.transform.localScale = new Vector3(1, 1, 1);
                string[] row = (string[])AList[i];
                kAlert lockState = define.ParseEnum<kAlert>(row[3]);
                state(lockState, gObj.GetComponent<Image>());
            }
        });
        goBack.onClick.AddListener(() =>
        {
            Hashtable hash = new Hashtable();
            hash.Add("type", (int)kManagements.Level);
            PostNotification(kNotificationKeys.TheInterfaceConversion, hash);
        });

    }
    // Update is called once per frame
    void Update () {
	
	}

    /// <summary>
    /// Maps a lock state to the button sprite. Lock uses one image, while Unlock, PassABarrier and
    /// JumpOff share another; PassABarrier also turns on the child "Image" marker. Any other value
    /// leaves the button as it is.
    /// </summary>
    void state(kAlert lockState, Image mg)
    {
        switch (lockState) {
            case kAlert.Lock:
                mg.sprite = ChangeToSprite((Texture2D)(Resources.Load("picture/player/000015")));
                break;
            case kAlert.Unlock:
                mg.sprite = ChangeToSprite((Texture2D)(Resources.Load("picture/player/000014")));
                break;
            case kAlert.PassABarrier:
                mg.sprite = ChangeToSprite((Texture2D)(Resources.Load("picture/player/000014")));
                mg.transform.Find("Image").gameObject.SetActive(true);
                break;
            case kAlert.JumpOff:
                mg.sprite = ChangeToSprite((Texture2D)(Resources.Load("picture/player/000014")));
                break;
            default:
                break;
        }
       
    }
}
