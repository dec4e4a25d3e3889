/*
 * Fills the detail alert that IllustratedHandbook.pop_up opens, using its Param table. Key 4 holds
 * the entry's column 0 and picks the layout: "-1" hides the 2 child and keeps 4_ hidden, as state1
 * does, while other values follow state. Key 0 is parsed into a kAlert that decides which texts,
 * lock markers and key-3 sprite are shown.
 */
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine;
using suoding;

public class MapBounced : UIAlertLayer
{
    public Button cancel;

    // Start is called before the first frame update
    void Start()
    {

        // Registered before the view is filled, so the listener stays in place even if a later
        // step throws.
        cancel.onClick.AddListener(delegate () { _maskLayer.RemoveOnlyAlert(kAlertTypes.MapBounced); });
        // Param["4"] must be a string or the cast throws. A missing key gives null, which differs
        // from "-1" and takes this branch.
        if ((string)Param["4"] != "-1")
        {
            switch (define.ParseEnum<define.kAlert>((string)Param["0"]))
            {
                // Lock only toggles visibility and writes no text, unlike the other two cases.
                case define.kAlert.Lock:

                    transform.GetChild(0).Find("3_").gameObject.SetActive(false);
                    transform.GetChild(0).Find("4_").gameObject.SetActive(false);

                    transform.GetChild(0).Find("3_1").gameObject.SetActive(true);
                    transform.GetChild(0).Find("4_1").gameObject.SetActive(true);

                    break;

                case define.kAlert.Unlock:
                    transform.GetChild(0).Find("3_").gameObject.SetActive(true);
                    transform.GetChild(0).Find("4_").gameObject.SetActive(true);

                    transform.GetChild(0).Find("3_1").gameObject.SetActive(false);
                    transform.GetChild(0).Find("4_1").gameObject.SetActive(false);

                    transform.GetChild(0).Find("3_").GetComponent<Text>().text = (string)Param["1"];
                    transform.GetChild(0).Find("4_").GetComponent<Text>().text = (string)Param["2"];
                    break;

                case define.kAlert.PassABarrier:

                    // The sprite comes straight from key 3, which pop_up sets only for
                    // PassABarrier.
                    transform.GetChild(0).Find("0").GetComponent<Image>().sprite = (Sprite)Param["3"];

                    transform.GetChild(0).Find("3_").gameObject.SetActive(true);
                    transform.GetChild(0).Find("4_").gameObject.SetActive(true);

                    transform.GetChild(0).Find("3_1").gameObject.SetActive(false);
                    transform.GetChild(0).Find("4_1").gameObject.SetActive(false);

                    transform.GetChild(0).Find("3_").GetComponent<Text>().text = (string)Param["1"];
                    transform.GetChild(0).Find("4_").GetComponent<Text>().text = (string)Param["2"];

                    break;
            }
        }
        else
        {
            switch (define.ParseEnum<define.kAlert>((string)Param["0"]))
            {
                case define.kAlert.Lock:
                    transform.GetChild(0).Find("3_").gameObject.SetActive(false);
                    transform.GetChild(0).Find("4_").gameObject.SetActive(false);

                    transform.GetChild(0).Find("3_1").gameObject.SetActive(true);
                    transform.GetChild(0).Find("4_1").gameObject.SetActive(false);
                    // 4_ is hidden a second time, so in this case 3_1 is the only one of the four
                    // texts left active.
                    transform.GetChild(0).Find("4_").gameObject.SetActive(false);

                    transform.GetChild(0).Find("2").gameObject.SetActive(false);
                    break;

                case define.kAlert.Unlock:
                    transform.GetChild(0).Find("3_").gameObject.SetActive(true);
                    transform.GetChild(0).Find("4_").gameObject.SetActive(true);

                    transform.GetChild(0).Find("3_1").gameObject.SetActive(false);
                    transform.GetChild(0).Find("4_1").gameObject.SetActive(false);
                    // 4_ was shown just above and is hidden here, so it ends inactive while its
                    // text is still written below.
                    transform.GetChild(0).Find("4_").gameObject.SetActive(false);

                    transform.GetChild(0).Find("2").gameObject.SetActive(false);

                    transform.GetChild(0).Find("3_").GetComponent<Text>().text = (string)Param["1"];
                    transform.GetChild(0).Find("4_").GetComponent<Text>().text = (string)Param["2"];
                    break;

                case define.kAlert.PassABarrier:
                    transform.GetChild(0).Find("0").GetComponent<Image>().sprite = (Sprite)Param["3"];

                    transform.GetChild(0).Find("3_").gameObject.SetActive(true);
                    transform.GetChild(0).Find("4_").gameObject.SetActive(false);

                    transform.GetChild(0).Find("3_1").gameObject.SetActive(false);
                    transform.GetChild(0).Find("4_1").gameObject.SetActive(false);

                    transform.GetChild(0).Find("3_").GetComponent<Text>().text = (string)Param["1"];
                    transform.GetChild(0).Find("4_").GetComponent<Text>().text = (string)Param["2"];

                    transform.GetChild(0).Find("2").gameObject.SetActive(false);
                    break;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
