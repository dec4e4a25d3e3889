/*
 * Handles the Buy button of a purchase view. It advances the guidance step, clears Checkgold,
 * marks publicmaterials row 2 as activated, and copies one IntegratedPeripherals Fake value into
 * the profile according to that row's column 6. It then rebuilds the shop and the main map.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
namespace suoding
{
    public class Integrated : define
    {
        public Button Buy;
        public Text Buytest;
        // Start is called before the first frame update
        void Start()
        {
            if (define.isChineseVersion)
                Buytest.text = "购买";
            else
                Buytest.text = "BUY";

            Buy.onClick.AddListener(delegate ()
            {
                // GuidanceID is stored as a string, so "3" becomes "4"; int.Parse throws if it is
                // not an integer.
                _playerCache._playerData.GuidanceID = (int.Parse(_playerCache._playerData.GuidanceID) + 1).ToString();

                _playerCache._playerData.Guidance = true;

                // 缓存区归零
                _playerCache._playerData.Checkgold = 0;

                // 保存存档
                _playerCore.saveProfile();

                this.gameObject.SetActive(false);

                GameManager.booData = 1;

                dbAccess dbAccess = _gameManager.MainUI.gameObject.GetComponent<dbAccess>();
                dbAccess.OpenDB("test3.db");

                dbAccess.update("UPDATE publicmaterials SET activated=2 WHERE id=2");

                // Reads the row back after the update; AL[0] throws if no row has id 2.
                ArrayList AL = dbAccess.SingleSelectWhere("SELECT * FROM publicmaterials WHERE id=2");

                dbAccess.CloseDB();

                // Column 6 values "1", "2" and "3" select the hand, meat and person fields, and
                // any other value changes nothing.
                if (((string[])AL[0])[6] == "1")
                {
                    _playerCache._playerData.HandDataNumber = IntegratedPeripherals.HandDataNumberFake;
                    _playerCore.saveProfile();
                }
                else if (((string[])AL[0])[6] == "2")
                {
                    _playerCache._playerData.MeatDataNumber = IntegratedPeripherals.MeatDataNumberFake;
                    _playerCore.saveProfile();
                }
                else if (((string[])AL[0])[6] == "3")
                {
                    _playerCache._playerData.PersonDataNumber = IntegratedPeripherals.PersonDataNumberFake;
                    _playerCore.saveProfile();
                }

                // Closes IntegratedPeripherals and then shows it again with null parameters, in
                // that order, so its lists are built again from the table just updated.
                _maskLayer.RemoveOnlyAlert(kAlertTypes.IntegratedPeripherals);

                //重新加载数据
                _maskLayer.ShowOnlyAlert(kAlertTypes.IntegratedPeripherals, null);

                // 主页面重新加载

                _gameManager.MainUI.gameObject.GetComponent<MapEvent>().HurdlesEvent((int.Parse(_playerCache._playerData.MinorCheckpointRecordName) - 1).ToString(), _playerCache._playerData.LargeCheckpointRecordName);
            });
        }

        // Update is called once per frame
        void Update()
        {

        }

    }
}
