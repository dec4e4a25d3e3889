/*
 * Handles clicks on a block whose name prefix, before the first underscore, picks its kind: wood
 * breaks on one click, ice on two, dry stone on four, and elastic never. Breaking posts a
 * CaseBreaking notification and then resets the hit counters. Awake caches the RectTransform that
 * Start uses to size any BoxCollider2D to the UI rect.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

public class CubeUnit : define,IPointerClickHandler {
    [HideInInspector]
    public RectTransform rectTrans;
    [HideInInspector]
    public Image image;
    public int woodBrickInt;
    [HideInInspector]
    public bool canClick = true;

    public int iceBlockInt = 2;
    public int dryStoneInt = 4;
    
    public void OnPointerClick( PointerEventData eventData ){
        var _list = gameObject.name.Split('_');

        switch( ParseEnum<kBigLevelManagement>(_list[0]) ){
            case kBigLevelManagement.woodBrick:
                DestroyObjWay();
                break;
           case kBigLevelManagement.iceBlock:
                // Example: starting at 2, the first click leaves 1 and nothing happens; the second
                // leaves 0, below 1, so DestroyObjWay runs and sets it back to 2.
                iceBlockInt--;
                if( iceBlockInt < 1 )
                    DestroyObjWay();
                break;
            case kBigLevelManagement.dryStone:
                dryStoneInt--;
                if( dryStoneInt < 1 )
                    DestroyObjWay();
                break;
            case kBigLevelManagement.ElasticBlock:
                break;

        }
    }

    public void DestroyObjWay(){
        #region 通知处理逻辑
        // If the parent's name parses as an integer, the block itself is sent; if parsing throws,
        // the parent object is sent instead.
        try{
            var _parent_int = int.Parse( gameObject.transform.parent.name );
            Hashtable _info = new Hashtable();
            _info.Add( "Type",gameObject );
            PostNotification( kNotificationKeys.CaseBreaking, _info );
        }catch (Exception){
            Hashtable _info = new Hashtable();
            _info.Add( "Type" , gameObject.transform.parent.gameObject );
            PostNotification( kNotificationKeys.CaseBreaking, _info );
        }
        #endregion
        this.woodBrickInt = 0;
        this.iceBlockInt = 2;
        this.dryStoneInt = 4;

    }
    // Use this for initialization
    void Awake () {
        rectTrans = ( gameObject.transform as RectTransform );
        image = GetComponent<Image>();
    }

    void Start () {
        if( GetComponent<BoxCollider2D>() != null )
            GetComponent<BoxCollider2D>().size = new Vector2( rectTrans.rect.width, rectTrans.rect.height );
    }
    void Update () {
       
    }
}
