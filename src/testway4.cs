/*
 * Handles a press on this object when the second control's collider is enabled. It may award and
 * save one piece of meat and show a tutorial hint. It then disables layDown, runs the hand's move4
 * and swaps the hand sprite.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class testway4 : define,IPointerDownHandler 
{
	// Use this for initialization
	void Start ()
    {

		
	}
	
	// Update is called once per frame
	void Update ()
    {

	
	}
    void move4()
    {
        control[1].GetComponent<HandWay>().move4();
        images[1].SetActive(false);
    }

    public void OnPointerDown(PointerEventData eventData)
    {

        
        if (control[1].GetComponent<BoxCollider2D>().enabled)
        {
         
            // This check runs before layDown is disabled below, so a second press adds no more
            // meat while layDown stays disabled.
            if (layDown.enabled)
            {
                _playerCache._playerData.TheAmountOfMeat++;
                _playerCore.saveProfile();
               
            }
            if (intImage == 1 && MainUIManager.MinorCheckpointRecord == "3")
            {
                images1[2].SetActive(true);
               
            }
            
            try
            {
                layDown.enabled = false;
                move4();
            }
            catch (Exception e)
            {
                // Returning here skips the hand sprite swap below.
                Debug.LogError("testway4-move4:" + e);
                return;
            }

            control[1].transform.Find("Hand").GetComponent<Image>().sprite = ChangeToSprite(Resources.Load("picture/getthecheesetosickbay/00001") as Texture2D);
        
           
            
        }


       

    }
}
