/*
 * Swaps this object's Image sprite for a Resources title logo picked by a Hashtable's spriteID.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class companyTitle : define {

    kManagements kmanagemt;
	// Use this for initialization
	void Start () {
		
	}
    public void initImage(Hashtable hash = null)
    {
        if (hash == null)
            return;

        // Example: spriteID 2 loads MainUI/logos/Title_2.
        int sprite_id = Convert.ToInt32(hash["spriteID"]);
        gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("MainUI/logos/Title_" + sprite_id);
    }
}
