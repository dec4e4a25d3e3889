/*
 * Handles pointer input on a guidance hand. Pressing resets MouthMove.releaseCount to 1. Releasing
 * increments it, advances GuidanceID by one, saves the profile and runs GuidanceWay for the new
 * step.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class HandHint : define,IPointerDownHandler, IPointerUpHandler
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnPointerUp(PointerEventData eventData)
    {
        MouthMove.releaseCount++;
        // GuidanceID is stored as a string, so it is parsed, incremented and turned back into a
        // string. For example, "4" becomes "5".
        _playerCache._playerData.GuidanceID = (int.Parse(_playerCache._playerData.GuidanceID) + 1).ToString();
        _playerCore.saveProfile();
        _gameManager.GM.GuidanceWay(_playerCache._playerData.GuidanceID);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        MouthMove.releaseCount = 1;
    }
}
