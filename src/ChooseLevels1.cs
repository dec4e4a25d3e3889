/*
 * Builds ten numbered level buttons for the major level held in
 * MainUIManager.LargeCheckpointRecordFake. It reads that level's minorlevel rows once in Start and
 * closes the database straight after. Each clone of the template obj gets its number and a
 * possible current-level marker. The button's look comes from column 3 of its row, parsed to
 * kAlert and applied by state. goBack closes the ChooseLevels1 alert.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ChooseLevels1 : UIAlertLayer
{
    public GameObject pos1;
    public GameObject obj;
    public Button goBack;
    ArrayList AList;
    // Start is called before the first frame update
    void Start()
    {
        dbAccess db;
        db = _gameManager.MainUI.gameObject.GetComponent<dbAccess>();
        db.OpenDB("test3.db");
        string strSQL = "SELECT * FROM minorlevel WHERE majorhurdles=" + MainUIManager.LargeCheckpointRecordFake;
        AList = db.SingleSelectWhere(strSQL);
        db.CloseDB();
        // The count is fixed at ten, so AList must hold at least ten rows. Row i drives the button
        // labelled i+1.
        for (int i = 0; i < 10; i++)
        {
            GameObject obj1 = Instantiate(obj);
            obj1.transform.SetParent(pos1.transform, false);
            obj1.SetActive(true);
            obj1.transform.Find("Text").GetComponent<Text>().text = (i + 1).ToString();
            obj1.transform.localScale = new Vector3(1, 1, 1);
            // The marker shows only when LargeCheckpointRecord is "-1" and the label equals
            // MinorCheckpointRecord_1. For example, a record of "3" marks the third button.
            if (MainUIManager.LargeCheckpointRecord == "-1" && obj1.transform.Find("Text").GetComponent<Text>().text == MainUIManager.MinorCheckpointRecord_1)
            {
                obj1.transform.Find("Image (2)").gameObject.SetActive(true);
            }
            string[] row = (string[])AList[i];
            // The text in column 3 must match a kAlert member name for ParseEnum.
            kAlert lockState = ParseEnum<kAlert>(row[3]);
            state(lockState, obj1.GetComponent<Image>());
        }
        goBack.onClick.AddListener(delegate
        {
            _maskLayer.RemoveOnlyAlert(kAlertTypes.ChooseLevels1);
        });
    }
    /// <summary>
    /// Lock swaps the sprite, hides the number, shows the "Image (1)" child and disables the
    /// Button. PassABarrier swaps the sprite and shows the "Image" child. Unlock and JumpOff only
    /// swap the sprite, and any other state leaves the button unchanged.
    /// </summary>
    private void state(kAlert lockState,Image mg)
    {
        switch (lockState)
        {
            case kAlert.Lock:
                mg.sprite = ChangeToSprite((Texture2D)Resources.Load("picture/player/000015"));
                mg.transform.Find("Text").gameObject.SetActive(false);
                mg.transform.Find("Image (1)").gameObject.SetActive(true);
                // Only the Button component is disabled, so the locked tile stays visible but
                // ignores clicks.
                mg.GetComponent<Button>().enabled = false;
                return;
            case kAlert.Unlock:
                mg.sprite = ChangeToSprite((Texture2D)Resources.Load("picture/player/000014"));
                return;
            case kAlert.PassABarrier:
                mg.sprite = ChangeToSprite((Texture2D)Resources.Load("picture/player/000014"));
                mg.transform.Find("Image").gameObject.SetActive(true);
                return;
            case kAlert.JumpOff:
                mg.sprite = ChangeToSprite((Texture2D)Resources.Load("picture/player/000014"));
                return;
            default:
                return;
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
