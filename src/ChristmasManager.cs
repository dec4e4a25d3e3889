using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

public class ChristmasManager : define
{
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(delegate ()
        {
            // The fake record already holds "-1" when the ChooseLevels1 alert opens.
            MainUIManager.LargeCheckpointRecordFake = "-1";
            _maskLayer.ShowOnlyAlert(kAlertTypes.ChooseLevels1, null);
        });
    }

    // Update is called once per frame
    void Update()
    {

    }

}
