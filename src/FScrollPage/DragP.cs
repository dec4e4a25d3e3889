/*
 * Declares the callback contract for scroll page items and the horizontal or vertical slide
 * direction.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
namespace FScrollPage
{
    internal interface IFScrollItem
    {
        void OnScrollInit(FScrollPage page, int ItemID);
        void OnScrollClick();
        void OnScrollPitch();
    }

    public enum FSlideType
    {
        Horizontal,
        Vertical,
    }

}
