/*
 * Builds a paged handbook view from every row of the illustratedHandbook table and opens a detail
 * alert when an entry is chosen. Start reads the rows once, splits them into pages of nine, clones
 * a page object for each extra page and an entry for each row, and fills each entry's text
 * children from the row's columns. state or state1 then shows or hides the entry's children
 * according to the lock state in column 4. pop_up later reads those same children back to build
 * the alert's parameters.
 */
using System;
using System.Net.Security;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine;
using suoding;

public class IllustratedHandbook : UIAlertLayer
{
    /// <summary>
    /// Page to open first, counted from one. It is static, so it keeps its value across openings of
    /// this alert; Start passes it to FScrollPage.Init less one.
    /// </summary>
    public static int PaginationData = 1;
    /// <summary>
    /// Number of pages, rounded up from the row count: 20 rows give 3 pages, 18 rows give 2, and 0
    /// rows give 0, so no loop below runs.
    /// </summary>
    public int DataPagination;

    public Button GoBack;
    public GameObject Hint;
    /// <summary>
    /// Rows from the table, each a string array of columns, read once in Start.
    /// </summary>
    ArrayList AList;
    public GameObject Obj, Pos;
    /// <summary>
    /// Exclusive upper row index for the page being filled; it serves only as scratch for Start's
    /// loop.
    /// </summary>
    public int gameOBJ;
    public Text Checkgold;

    void Start()
    {
        // Shows the player's Checkgold once; unlike IntegratedPeripherals, this label is not
        // refreshed later.
        Checkgold.text = Checkgold.text =
        _playerCache._playerData.Checkgold.ToString();

        GoBack.onClick.AddListener(delegate ()
        {
            _maskLayer.RemoveOnlyAlert(kAlertTypes.IllustratedHandbook);
        });

        dbAccess db = _gameManager.MainUI.gameObject.GetComponent<dbAccess>();
        // The database is opened and closed around the single query, so nothing stays open while
        // the pages are built.
        db.OpenDB("test3.db");
        AList = db.SingleSelectWhere("SELECT * FROM illustratedHandbook");
        db.CloseDB();
        if (AList.Count % 9 == 0)
        {
            DataPagination = AList.Count / 9;
        }
        else
        {
            DataPagination = AList.Count / 9 + 1;
        }

        // Starts at 1 because Pos already holds the first page as child 0. The clones add pages 2
        // to N, named k_2 to k_N, in child order, so GetChild(x - 1) below finds page x.
        for (int i = 1; i < DataPagination; i++)
        {
            GameObject page = GameObject.Instantiate(Obj);
            page.transform.SetParent(Pos.transform, false);
            page.name = "k_" + (i + 1);
        }


        for (int x = 1; x < DataPagination + 1; x++)
        {

            // Page x covers rows 9x - 9 up to min(9x, count), exclusive. With 20 rows, page 3
            // covers rows 18 and 19 because 27 is clamped to 20.
            gameOBJ = 9 * x;

            if (gameOBJ > AList.Count)
            {
                gameOBJ = AList.Count;
            }

            for (int i = (x * 9 - 9); i < gameOBJ; i++)
            {
                // The first child of the page's container is the template. Clones are appended
                // after it, so GetChild(0) keeps returning the template for every row.
                GameObject entry = GameObject.Instantiate(Pos.transform.GetChild(x - 1).GetChild(0).GetChild(0).gameObject);

                entry.transform.SetParent(Pos.transform.GetChild(x - 1).GetChild(0), false);

                // Activated explicitly, so the clone shows whether or not the template is active.
                entry.SetActive(true);

                entry.transform.localScale = new Vector3(1, 1, 1);

                string[] al = (string[])AList[i];

                // Column 5 fills 5_, column 4 (the lock state name) fills Text, and column 0 fills
                // Text1. pop_up later reparses Text and forwards Text1, so these children carry
                // the entry's data.
                entry.transform.Find("5_").GetComponent<Text>().text = al[5];

                entry.transform.Find("Text").GetComponent<Text>().text = al[4];

                entry.transform.Find("Text1").GetComponent<Text>().text = al[0];

                // Rows whose column 0 is "-1" take state1, which keeps 4_ and the 2 child hidden;
                // all other rows take state.
                if (al[0] == "-1")
                {
                    define.kAlert lockState = define.ParseEnum<define.kAlert>(al[4]);
                    state1(lockState, entry.GetComponent<Image>(), al);
                }
                else
                {
                    define.kAlert lockState = define.ParseEnum<define.kAlert>(al[4]);
                    state(lockState, entry.GetComponent<Image>(), al);
                }
            }

        }
        // Runs after every page has been cloned into Pos. PaginationData counts from one and Init
        // gets a zero-based index, so 1 becomes 0.
        Pos.transform.parent.GetComponent<FScrollPage.FScrollPage>().Init(PaginationData - 1);
    }


    /// <summary>
    /// Lock shows 3_1 and 4_1 and hides 3_ and 4_. Unlock and PassABarrier do the reverse, and
    /// PassABarrier also loads the 0 image from Resources using the name in column 2. Any other
    /// state changes nothing.
    /// </summary>
    void state(define.kAlert lockState, Image mg, string[] al)
    {
        switch (lockState)
        {
            case define.kAlert.Lock:
                mg.gameObject.transform.Find("3_").gameObject.SetActive(false);
                mg.gameObject.transform.Find("4_").gameObject.SetActive(false);

                mg.gameObject.transform.Find("3_1").gameObject.SetActive(true);
                mg.gameObject.transform.Find("4_1").gameObject.SetActive(true);

                // Text goes into 3_ and 4_ even while they are hidden, because pop_up reads them
                // back for the alert. Chinese builds use column 3 and others column 6; 4_ gets
                // column 7 in this case.
                if (define.isChineseVersion)
                    mg.gameObject.transform.Find("3_").GetComponent<Text>().text = al[3];
                else
                    mg.gameObject.transform.Find("3_").GetComponent<Text>().text = al[6];

                mg.gameObject.transform.Find("4_").GetComponent<Text>().text = al[7];

                break;

            case define.kAlert.Unlock:
                mg.gameObject.transform.Find("3_").gameObject.SetActive(true);
                mg.gameObject.transform.Find("4_").gameObject.SetActive(true);

                mg.gameObject.transform.Find("3_1").gameObject.SetActive(false);
                mg.gameObject.transform.Find("4_1").gameObject.SetActive(false);

                if (define.isChineseVersion)
                    mg.gameObject.transform.Find("3_").GetComponent<Text>().text = al[3];
                else
                    mg.gameObject.transform.Find("3_").GetComponent<Text>().text = al[6];

                mg.gameObject.transform.Find("4_").GetComponent<Text>().text = al[7];

                break;

            case define.kAlert.PassABarrier:

                // Resources.Load returns null when no asset matches the path, and the cast then
                // passes null on to ChangeToSprite.
                mg.gameObject.transform.Find("0").GetComponent<Image>().sprite = UIAlertLayer.ChangeToSprite((Texture2D)Resources.Load("picture/mainInterface/illustratedHandbook/" + al[2]));

                mg.gameObject.transform.Find("3_").gameObject.SetActive(true);
                mg.gameObject.transform.Find("4_").gameObject.SetActive(true);

                mg.gameObject.transform.Find("3_1").gameObject.SetActive(false);
                mg.gameObject.transform.Find("4_1").gameObject.SetActive(false);

                if (define.isChineseVersion)
                    mg.gameObject.transform.Find("3_").GetComponent<Text>().text = al[3];
                else
                    mg.gameObject.transform.Find("3_").GetComponent<Text>().text = al[6];

                mg.gameObject.transform.Find("4_").GetComponent<Text>().text = al[7];

                break;
        }
    }

    /// <summary>
    /// For entries whose column 0 is "-1". Text and image handling match state, but 4_1 and the 2
    /// child are hidden in every case and 4_ is hidden in all three cases. So at most 3_ or 3_1 is
    /// visible among the four texts.
    /// </summary>
    void state1(define.kAlert lockState, Image mg, string[] al)
    {
        switch (lockState)
        {
            case define.kAlert.Lock:
                mg.gameObject.transform.Find("3_").gameObject.SetActive(false);
                mg.gameObject.transform.Find("4_").gameObject.SetActive(false);

                mg.gameObject.transform.Find("3_1").gameObject.SetActive(true);
                mg.gameObject.transform.Find("4_1").gameObject.SetActive(false);
                mg.gameObject.transform.Find("2").gameObject.SetActive(false);

                if (define.isChineseVersion)
                    mg.gameObject.transform.Find("3_").GetComponent<Text>().text = al[3];
                else
                    mg.gameObject.transform.Find("3_").GetComponent<Text>().text = al[6];

                mg.gameObject.transform.Find("4_").GetComponent<Text>().text = al[7];

                break;

            case define.kAlert.Unlock:
                mg.gameObject.transform.Find("3_").gameObject.SetActive(true);
                mg.gameObject.transform.Find("4_").gameObject.SetActive(false);

                mg.gameObject.transform.Find("3_1").gameObject.SetActive(false);
                mg.gameObject.transform.Find("4_1").gameObject.SetActive(false);
                mg.gameObject.transform.Find("2").gameObject.SetActive(false);

                if (define.isChineseVersion)
                    mg.gameObject.transform.Find("3_").GetComponent<Text>().text = al[3];
                else
                    mg.gameObject.transform.Find("3_").GetComponent<Text>().text = al[6];

                mg.gameObject.transform.Find("4_").GetComponent<Text>().text = al[7];

                break;

            case define.kAlert.PassABarrier:

                mg.gameObject.transform.Find("0").GetComponent<Image>().sprite = UIAlertLayer.ChangeToSprite((Texture2D)Resources.Load("picture/mainInterface/illustratedHandbook/" + al[2]));

                mg.gameObject.transform.Find("3_").gameObject.SetActive(true);
                mg.gameObject.transform.Find("4_").gameObject.SetActive(false);

                mg.gameObject.transform.Find("3_1").gameObject.SetActive(false);
                mg.gameObject.transform.Find("4_1").gameObject.SetActive(false);
                mg.gameObject.transform.Find("2").gameObject.SetActive(false);

                if (define.isChineseVersion)
                    mg.gameObject.transform.Find("3_").GetComponent<Text>().text = al[3];
                else
                    mg.gameObject.transform.Find("3_").GetComponent<Text>().text = al[6];

                mg.gameObject.transform.Find("4_").GetComponent<Text>().text = al[7];

                break;
        }
    }


    /// <summary>
    /// Entry click handler: it reparses the entry's Text child into a kAlert and packs the entry's
    /// texts into a Hashtable with string keys. Key 0 is "1" for Lock and Unlock and "2" for
    /// PassABarrier, which also adds its sprite under key 3. Key 4 carries column 0, so MapBounced
    /// can pick its "-1" layout. Lock opens MapBouncedT and the other two open MapBounced.
    /// </summary>
    public void pop_up(GameObject obj)
    {
        define.kAlert lockState = define.ParseEnum<define.kAlert>(obj.transform.Find("Text").GetComponent<Text>().text);
        switch (lockState)
        {
            case define.kAlert.Lock:

                Hashtable Data = new Hashtable();
                Data.Add("0", "1");
                Data.Add("1", obj.transform.Find("3_").GetComponent<Text>().text);
                Data.Add("2", obj.transform.Find("4_").GetComponent<Text>().text);
                Data.Add("4", obj.transform.Find("Text1").GetComponent<Text>().text);
                _maskLayer.ShowOnlyAlert(kAlertTypes.MapBouncedT, Data);
                break;

            case define.kAlert.Unlock:
                Hashtable Data1 = new Hashtable();
                Data1.Add("0", "1");
                Data1.Add("1", obj.transform.Find("3_").GetComponent<Text>().text);
                Data1.Add("2", obj.transform.Find("4_").GetComponent<Text>().text);
                Data1.Add("4", obj.transform.Find("Text1").GetComponent<Text>().text);
                _maskLayer.ShowOnlyAlert(kAlertTypes.MapBounced, Data1);
                break;

            case define.kAlert.PassABarrier:
                Hashtable Data2 = new Hashtable();
                Data2.Add("0", "2");
                Data2.Add("1", obj.transform.Find("3_").GetComponent<Text>().text);
                Data2.Add("2", obj.transform.Find("4_").GetComponent<Text>().text);
                Data2.Add("3", obj.transform.Find("0").GetComponent<Image>().sprite);
                Data2.Add("4", obj.transform.Find("Text1").GetComponent<Text>().text);
                _maskLayer.ShowOnlyAlert(kAlertTypes.MapBounced, Data2);
                break;
        }
    }


    void Update()
    {
    }

}
