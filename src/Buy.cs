/*
 * Shows a purchase confirmation alert filled from the Param dictionary with an item name, a price,
 * an enable flag and an item id. Confirming deducts the price from Checkgold, marks the item's
 * publicmaterials row with activated=2 and reads that row back. Its seventh column decides which
 * of three IntegratedPeripherals values is copied into player data. The handler then requests the
 * "skin_unlock" ad, reopens the IntegratedPeripherals alert and closes itself. shut1 only closes
 * the alert.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Buy : UIAlertLayer
{
    public Text[] TextDataS;
    public Button shut;
    public Button shut1;
    // Start is called before the first frame update
    void Start()
    {
        if (isChineseVersion)
        {
            TextDataS[2].text = "购买";
        }
        else
        {
            TextDataS[2].text = "BUY";
        }
        // Param["bool"] must hold a boxed bool. When it is false, the confirm Button is disabled
        // and tinted half grey, so no purchase can be made.
        if ((bool)Param["bool"])
        {
            shut.GetComponent<Button>().enabled = true;
            shut.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        }
        else
        {
            shut.GetComponent<Button>().enabled = false;
            shut.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
        }
        TextDataS[0].text = (string)Param["Textname"];
        // Textprice must be an integer string, because the click handler parses it with int.Parse
        // to deduct gold.
        TextDataS[1].text = (string)Param["Textprice"] + "$";
        
        shut.onClick.AddListener(delegate
        {
            _playerCache._playerData.Checkgold -= int.Parse((string)Param["Textprice"]);
            _playerCore.saveProfile();
            string a = (string)Param["TextImage"];
            int id;
            // If TextImage is not numeric, TryParse leaves id at 0, so the update and select both
            // target id=0.
            int.TryParse(a, out id);
            dbAccess db;
            db = _gameManager.MainUI.gameObject.GetComponent<dbAccess>();
            db.OpenDB("test3.db");
            db.update("UPDATE publicmaterials SET activated=2 WHERE id=" + id);
            // The row is read back before CloseDB, using the same connection as the update.
            ArrayList allArray2 = db.SingleSelectWhere("SELECT * FROM publicmaterials WHERE id=" + id);
            db.CloseDB();
            // Column 6 with value "1", "2" or "3" selects the Hand, Meat or Person field
            // respectively. Any other value changes none of them.
            if (((string[])allArray2[0])[6] == "1")
            {
                _playerCache._playerData.HandDataNumber = IntegratedPeripherals.HandDataNumberFake;
                _playerCore.saveProfile();
            }
            if (((string[])allArray2[0])[6] == "2")
            {
                _playerCache._playerData.MeatDataNumber = IntegratedPeripherals.MeatDataNumberFake;
                _playerCore.saveProfile();
            }
            if (((string[])allArray2[0])[6] == "3")
            {
                _playerCache._playerData.PersonDataNumber = IntegratedPeripherals.PersonDataNumberFake;
                _playerCore.saveProfile();
            }
            LorbetraSdkUtil.GetInstance().CreateAd("skin_unlock");
            // The IntegratedPeripherals alert is removed and shown again, so it is rebuilt after
            // the purchase. The Buy alert is removed last.
            _maskLayer.RemoveOnlyAlert(kAlertTypes.IntegratedPeripherals);
            _maskLayer.ShowOnlyAlert(kAlertTypes.IntegratedPeripherals);
            _maskLayer.RemoveOnlyAlert(kAlertTypes.Buy);
        });
        shut1.onClick.AddListener(delegate
        {
            _maskLayer.RemoveOnlyAlert(kAlertTypes.Buy);
        });
    }

    // Update is called once per frame
    void Update()
    {

    }
}
