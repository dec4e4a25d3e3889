/*
 * Forwards pointer presses on this element to FScrollPage. OnScrollDown runs only when isScroll is
 * false, and OnScrollUp only when it is true, so each press pairs one start with one stop.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using FScrollPage;

public class textWay6 : MonoBehaviour,IPointerDownHandler,IPointerUpHandler
{
    public FScrollPage.FScrollPage FScollObj;
    private void Start()
    {

    }
    private void Update()
    {

    }
    public void OnPointerDown(PointerEventData eventData)
    {
        if (!FScollObj.isScroll)
        {
            FScollObj.OnScrollDown();
        }
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        
        if (FScollObj.isScroll){            //这里判断是防止多次触发，因为传送带可能会触发多次

            FScollObj.OnScrollUp();
        }
    }
}
