/*
 * On Start, scrolls the parent FScrollPage to the item stored in player data. Which field is used
 * depends on the parent's name: HandDataNumber, MeatDataNumber or PersonDataNumber. Any other
 * parent name leaves the page where it is.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DataNumberConent : define
{
    // Start is called before the first frame update
    void Start()
    {
        switch (gameObject.transform.parent.name)
        {
            case "HandDataNumber":
                // The stored value is a string and must parse as an int. For example, "2" moves
                // the page to item 2.
                transform.parent.GetComponent<FScrollPage.FScrollPage>().MoveToItemID(int.Parse(_playerCache._playerData.HandDataNumber));
                break;
            case "MeatDataNumber":
                transform.parent.GetComponent<FScrollPage.FScrollPage>().MoveToItemID(int.Parse(_playerCache._playerData.MeatDataNumber));
                break;
            case "PersonDataNumber":
                transform.parent.GetComponent<FScrollPage.FScrollPage>().MoveToItemID(int.Parse(_playerCache._playerData.PersonDataNumber));
                break;
            default:
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
