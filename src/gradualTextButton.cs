/*
 * Sets itself up on Awake from its child label's text, with autoVisible turned on.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;

public class gradualTextButton : gradualButton
{ 
    void Awake () {

        initUIWithText( gameObject.GetComponentInChildren<Text>().text, true );
    }
    
    void Start () {

    }    
    
    void Update () {
       
    }
}
