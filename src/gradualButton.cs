/*
 * Makes child Text labels turn black while the pointer is over a button and white when it leaves,
 * and swaps the sprite to show a selected state. Either init method must run first: both call
 * addEvent, which records the sprites, adds the pointer triggers and draws a random ID that no
 * other registered button in _gameManager.gradualButtonRandSeedList holds. TTDict keeps each
 * label's plain text, so the colour tags always wrap the original string rather than piling up.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

[RequireComponent(typeof(EventTrigger))]
public class gradualButton : define
{
    [HideInInspector]
    public int ID;
    private Text selfText;
    private Sprite selectSprite, normalSprite;
    private bool isSelect;
    private bool autoVisible;
    private string textDetail = string.Empty;

    /// <summary>
    /// Maps each managed label to its untagged text; the two init methods clear and refill it.
    /// </summary>
    private Dictionary<Text,string> TTDict = new Dictionary<Text, string>();
    
    public void initSeed(){
        // The game's own random sequence is kept and put back once the ID is drawn.
        UnityEngine.Random.State oldState = UnityEngine.Random.state;
        //定义随机种子
        UnityEngine.Random.InitState( -1 );
        //能取到的有效随机数
        int randomId = 0;
        //这是一个循坏，目的是取随机数，如果取到的随机数和_gameManager.gradualButtonRandSeedList里存在相同的数，
        //那么就重取
        do
        {
            // The seed is fixed, so every call replays the same sequence and skips values already
            // taken; the integer overload gives 0 to 49999.
            randomId = UnityEngine.Random.Range(0, 50000);
        } while ( _gameManager.gradualButtonRandSeedList.Contains( randomId ));
        UnityEngine.Random.state = oldState;
        //给ID赋值
        ID = randomId;
        //把ID存入_gameManager.gradualButtonRandSeedList
        _gameManager.gradualButtonRandSeedList.Add( ID );
    }
    
    /// <summary>
    /// 用来设置button是否被选中的状态。如果被选中则会保持，当鼠标移除button会加深颜色。被选中取消设置为false即可。
    /// </summary>
    /// <param name="selected">If set to <c>true</c> selected.</param>
    public void SetStateSelect( bool selected ){
        isSelect = selected;
        // This branch relies on selfText and textDetail, which only initUIWithText sets.
        if( selected == true ){
            gameObject.GetComponent<Image>().sprite = selectSprite;
            selfText.text = "<color=#000000>" + textDetail + "</color>";
        }
        else{
            gameObject.GetComponent<Image>().sprite = normalSprite;
            selfText.text = "<color=#FFFFFF>" + textDetail + "</color>";
        }
    }

    public void initUIWithTextList(){
        // This collects every Text under the button, so hovering recolours all of them, not just
        // one.
        TTDict.Clear();
        addEvent();
        Text[] allCT = gameObject.GetComponentsInChildren<Text>();
        foreach( Text item in allCT ){
            TTDict.Add( item, item.text );
        }
    }
    public void initUIWithText( string tst, bool isauto = false ){
        autoVisible = isauto;
        TTDict.Clear();
        addEvent();
        textDetail = tst;
        selfText = gameObject.GetComponentInChildren<Text>();
        selfText.text = tst;
        TTDict.Add( selfText, tst );
    }
    private void addEvent(){
        normalSprite = gameObject.GetComponent<Image>().sprite;
        // The selected look reuses the Button's highlighted sprite from its sprite state.
        selectSprite = gameObject.GetComponent<Button>().spriteState.highlightedSprite;
        Button bt = GetComponent<Button>();
        EventTrigger _trigger = bt.gameObject.GetComponent<EventTrigger>();
        
        EventTrigger.Entry _event = new EventTrigger.Entry();
        _event.eventID = EventTriggerType.PointerEnter;
        _event.callback = new EventTrigger.TriggerEvent();
        _event.callback.AddListener( OnMouseEnter );
        // The EventTrigger is present because the class requires that component.
        _trigger.triggers.Add( _event );
        
        EventTrigger.Entry _event2 = new EventTrigger.Entry();
        _event2.eventID = EventTriggerType.PointerExit;
        _event2.callback = new EventTrigger.TriggerEvent();
        _event2.callback.AddListener( OnMouseExit );
        _trigger.triggers.Add( _event2 );
        //初始化随机种子
        initSeed();
    }

    private void OnMouseEnter( BaseEventData pointData ){
        foreach( KeyValuePair<Text,string> item in TTDict )
            item.Key.text = "<color=#000000>" + item.Value + "</color>";
    }

    private void OnMouseExit( BaseEventData pointData ){
        // A selected button keeps black labels after the pointer leaves.
        if( isSelect == false ){
            foreach( KeyValuePair<Text,string> item in TTDict )
               item.Key.text = "<color=#FFFFFF>" + item.Value + "</color>";
        }
        if( autoVisible ){
            // Navigation is a struct, so it is copied, changed and assigned back for the change to
            // take effect.
            Navigation _temNavi;
            _temNavi = new Navigation();
            _temNavi = gameObject.GetComponent<Button>().navigation;
            _temNavi.mode = Navigation.Mode.None;
            gameObject.GetComponent<Button>().navigation = _temNavi;
        }
    }
}
