/*
 * Shows three shop lists from the publicmaterials table, one each for the type values 1, 2 and 3,
 * along with the gold count and two audio switches. Start loads the three row sets once, and
 * ArrayListDispose clones one item per row under the matching Pos entry. The price check in way
 * opens the Buy alert. On closing, the back handler copies each static Fake value into the player
 * profile when some row of its list has that value in column 7 and "2" in column 3.
 */
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine;
using suoding;

public class IntegratedPeripherals : UIAlertLayer
{
    /// <summary>
    /// These three are static and shared with Integrated, which copies one of them into the profile
    /// after a purchase.
    /// </summary>
    public static string HandDataNumberFake;
    public static string MeatDataNumberFake;
    public static string PersonDataNumberFake;
    public Button GoBack;
    /// <summary>
    /// Indexed by kind: 0 for type 1 rows, 1 for type 2 and 2 for type 3. Obj holds the item
    /// templates and Pos their parents.
    /// </summary>
    public GameObject[] Obj, Pos;
    public Slider Music, SoundEffect;
    public Text Checkgold;
    public ArrayList Al1, Al2, Al3;
    // Start is called before the first frame update
    void Start()
    {
        RefreshCheckgold();
        dbAccess dbAccess = _gameManager.MainUI.gameObject.GetComponent<dbAccess>();
        dbAccess.OpenDB("test3.db");

        // All three queries run while the database is open, before any UI is built from them.
        Al1 = dbAccess.SingleSelectWhere(($"SELECT * FROM publicmaterials  WHERE type='1'"));                       // 手
        Al2 = dbAccess.SingleSelectWhere(($"SELECT * FROM publicmaterials  WHERE type='2'"));                       // 肉
        Al3 = dbAccess.SingleSelectWhere(($"SELECT * FROM publicmaterials  WHERE type='3'"));                       // 人

        dbAccess.CloseDB();

        ArrayListDispose(Al1, 0);
        ArrayListDispose(Al2, 1);
        ArrayListDispose(Al3, 2);

        GoBack.onClick.AddListener(delegate ()
        {

            // 手
            for (int i = 0; i < Al1.Count; i++)
            {
                string[] al = (string[])Al1[i];

                // The first matching row wins and break ends the scan, so each list saves the
                // profile at most once, up to three saves in all.
                if (al[7] == HandDataNumberFake && al[3] == "2")
                {
                    _playerCache._playerData.HandDataNumber = HandDataNumberFake;
                    _playerCore.saveProfile();
                    break;
                }
            }

            // 肉
            for (int i = 0; i < Al2.Count; i++)
            {
                string[] al = (string[])Al2[i];

                if (al[7] == MeatDataNumberFake && al[3] == "2")
                {
                    _playerCache._playerData.MeatDataNumber = MeatDataNumberFake;
                    _playerCore.saveProfile();
                    break;
                }
            }


            // 人
            for (int i = 0; i < Al3.Count; i++)
            {
                string[] al = (string[])Al3[i];

                if (al[7] == PersonDataNumberFake && al[3] == "2")
                {
                    _playerCache._playerData.PersonDataNumber = PersonDataNumberFake;
                    _playerCore.saveProfile();
                    break;
                }
            }

            // Closes only after all three checks, so the profile is updated before the alert goes
            // away.
            _maskLayer.RemoveOnlyAlert(kAlertTypes.IntegratedPeripherals);
        });
    }

    /// <summary>
    /// Re-reads Checkgold and schedules itself again through DelayToInvoke with a delay of 1. The
    /// label therefore keeps following the value while this component can run coroutines.
    /// </summary>
    void RefreshCheckgold()
    {
        Checkgold.text = _playerCache._playerData.Checkgold.ToString();
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
        {
            RefreshCheckgold();
        }, 1));
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ArrayListDispose(ArrayList rows, int kind)
    {
        for (int i = 0; i < rows.Count; i++)
        {
            string[] al = (string[])rows[i];

            GameObject item = GameObject.Instantiate(Obj[kind]);

            item.transform.SetParent(Pos[kind].transform, false);

            // Every item gets the same background sprite, while column 5 names the item's own
            // picture under picture/picture/.
            item.transform.GetComponent<Image>().sprite = UIAlertLayer.ChangeToSprite((Texture2D)Resources.Load("picture/getthecheesetosickbay/0000020"));

            item.transform.Find("Image").GetComponent<Image>().sprite = UIAlertLayer.ChangeToSprite((Texture2D)Resources.Load("picture/picture/" + al[5]));

            item.transform.Find("name").GetComponent<Text>().text = al[1];

            item.transform.Find("price").GetComponent<Text>().text = al[4];

            item.transform.Find("Text").GetComponent<Text>().text = al[0];

            item.SetActive(true);

            // Named A_ plus the row's index within its own list, so the names repeat across the
            // three lists.
            item.name = "A_" + i;

            item.transform.localScale = new Vector3(1, 1, 1);

            // When column 3 is "2", Image1 is hidden and the Button is disabled, so clicks on the
            // item do nothing. Any other value keeps the item clickable.
            if (al[3] == "2")
            {
                item.transform.Find("Image1").gameObject.SetActive(false);
                item.GetComponent<Button>().enabled = false;
            }
            else
            {
                item.transform.Find("Image1").gameObject.SetActive(true);
                item.GetComponent<Button>().enabled = true;
            }
        }
    }

    /// <summary>
    /// Compares the price shown on the item with the player's Checkgold and opens the Buy alert in
    /// both cases; only the bool entry differs. A price of 50 with 30 gold sends false. int.Parse
    /// throws if the price text is not an integer.
    /// </summary>
    public void way(GameObject sd)
    {
        if (int.Parse(sd.transform.Find("price").GetComponent<Text>().text) <= _playerCache._playerData.Checkgold)
        {
            Hashtable Data = new Hashtable();
            Data.Add("Textname", sd.transform.Find("name").GetComponent<Text>().text.ToString());
            Data.Add("Textprice", sd.transform.Find("price").GetComponent<Text>().text.ToString());
            Data.Add("TextImage", sd.transform.Find("Text").GetComponent<Text>().text.ToString());
            Data.Add("bool", true);
            _maskLayer.ShowOnlyAlert(kAlertTypes.Buy, Data);
        }
        else
        {
            Hashtable Data = new Hashtable();
            Data.Add("Textname", sd.transform.Find("name").GetComponent<Text>().text.ToString());
            Data.Add("Textprice", sd.transform.Find("price").GetComponent<Text>().text.ToString());
            Data.Add("TextImage", sd.transform.Find("Text").GetComponent<Text>().text.ToString());
            Data.Add("bool", false);
            _maskLayer.ShowOnlyAlert(kAlertTypes.Buy, Data);
        }
    }

    /// <summary>
    /// Treats a slider as an on/off switch: the active state of its GameObject child records the
    /// current setting, and the value snaps to 0 or 1 when it moves away from that setting. The
    /// slider's name chooses which profile flag and mixer change. VolumeMaster is set to -100 dB to
    /// silence and to 0 dB to restore.
    /// </summary>
    public void OnValue(Slider obj)
    {
        if (obj.enabled)
        {
            if (obj.value < 1 && obj.transform.Find("GameObject").gameObject.activeSelf)
            {
                obj.value = 0;
                obj.transform.Find("GameObject").gameObject.SetActive(false);
                if (obj.gameObject.name == "SoundEffect")
                {
                    // 改变档案的状态
                    _playerCache._playerData.isSoundEffect = false;
                    _playerCore.saveProfile();
                    _gameManager.BGMMixer.SetFloat("VolumeMaster", -100);
                }
                else if (obj.gameObject.name == "Music")
                {
                    // 改变档案的状态
                    _playerCache._playerData.isMusic = false;
                    _playerCore.saveProfile();
                    _gameManager.BGMMusic.SetFloat("VolumeMaster", -100);
                }
            }
            else if (obj.value > 0 && !obj.transform.Find("GameObject").gameObject.activeSelf)
            {
                obj.value = 1;
                obj.transform.Find("GameObject").gameObject.SetActive(true);
                if (obj.gameObject.name == "SoundEffect")
                {
                    // 改变档案的状态
                    _playerCache._playerData.isSoundEffect = true;
                    _playerCore.saveProfile();
                    _gameManager.BGMMixer.SetFloat("VolumeMaster", 0);
                }
                else if (obj.gameObject.name == "Music")
                {
                    // 改变档案的状态
                    _playerCache._playerData.isMusic = true;
                    _playerCore.saveProfile();
                    _gameManager.BGMMusic.SetFloat("VolumeMaster", 0);
                }
            }
            // The disabled slider skips this block until the coroutine below re-enables it after
            // 0.36. The re-enable is scheduled on every call, including calls that skipped the
            // block.
            obj.enabled = false;
        }

        StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
        {
            obj.enabled = true;
        }, 0.36f));
    }
}
