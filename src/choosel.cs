/*
 * The go-back button advances GuidanceID by one, saves the profile and runs GuidanceWay for the
 * new step. It then closes the ChooseLevels alert.
 */
using UnityEngine;
using UnityEngine.UI;

public class choosel : define
{
    public Button goBack;
    void Start()
    {
        goBack.onClick.AddListener(delegate
        {
            _playerCache._playerData.GuidanceID = (int.Parse(_playerCache._playerData.GuidanceID) + 1).ToString();
            _playerCore.saveProfile();
            _gameManager.GM.GuidanceWay(_playerCache._playerData.GuidanceID);
            _maskLayer.RemoveOnlyAlert(kAlertTypes.ChooseLevels);
        });
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
