/*
 * Handles a press on this object while its BoxCollider2D is enabled. It counts meat once if the
 * shared layDown joint is still enabled, then releases the joint, switches the next-level animator
 * flags, plays the hand animation, advances and saves GuidanceID, asks GM to continue the
 * guidance, and hides itself.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class PointerDownWay : define, IPointerDownHandler
{
    private void Start()
    {

    }
    private void Update()
    {

    }
    public void OnPointerDown(PointerEventData eventData)
    {
        if (GetComponent<BoxCollider2D>().enabled) {

            // The meat count rises only while the joint is still on. The joint is switched off
            // just below, so it cannot be counted twice.
            if (GameManager.layDown.enabled)
            {
                _playerCache._playerData.TheAmountOfMeat += 1;
                _playerCore.saveProfile();
            }
            // Exceptions are swallowed so that a missing nextLevelObj or Animator cannot block the
            // stage advance below.
            try
            {
                GameManager.layDown.enabled = false;
                GameManager.GobjBool = false;
                GameManager.nextLevelObj.GetComponent<Animator>().SetBool("bool1", false);
                GameManager.nextLevelObj.GetComponent<Animator>().SetBool("bool2", true);
            }
            catch (System.Exception) { }
            
            GameManager.control[1].transform.Find("Hand").transform.GetChild(0).GetChild(0).GetComponent<animatioControl>().way();
            // The step is advanced and saved before GM.way(3) runs, so the guidance continues from
            // the new ID.
            _playerCache._playerData.GuidanceID = (int.Parse(_playerCache._playerData.GuidanceID) + 1).ToString();
            _playerCore.saveProfile();
            _gameManager.GM.way(3);
            gameObject.SetActive(false);
        }
        
    }
}
