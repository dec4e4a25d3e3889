using UnityEngine;

namespace FScrollPage
{
    /// <summary>
    /// A world on the world screen's pager: a click pages to it, and once the pager settles on it,
    /// it becomes SelectLargeCheckpoint's current world (TheRollingPages is its number, id + 1).
    /// </summary>
    public class FScrollItem : MonoBehaviour, IFScrollItem
    {
        private FScrollPage page;
        private int id;

        void IFScrollItem.OnScrollInit(FScrollPage page, int ItemID)
        {
            this.page = page;
            id = ItemID;
        }

        void IFScrollItem.OnScrollClick()
        {
            page.MoveToItemID(id);
        }

        void IFScrollItem.OnScrollPitch()
        {
            SelectLargeCheckpoint.TheRollingPages = id + 1;
            SelectLargeCheckpoint.UpdataImage = gameObject;
        }
    }
}
