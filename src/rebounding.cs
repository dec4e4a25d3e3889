/*
 * Shows Param["textS"], which must be a string, as the message; way closes this Rebounding alert.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class rebounding : UIAlertLayer
{

    public Text text;

    void Start()
    {
        text.text = (string)Param["textS"];
    }

    void Update()
    {

    }

    public void way() {
        _maskLayer.RemoveOnlyAlert(kAlertTypes.Rebounding);
    }

}
