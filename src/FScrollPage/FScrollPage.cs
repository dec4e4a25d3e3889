using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace FScrollPage
{
    /// <summary>
    /// Pager over the children of its child "Conent": it moves Conent so that one item sits at the
    /// pager's origin and tells the items through IFScrollItem (the world screen's FScrollItem keeps
    /// SelectLargeCheckpoint.TheRollingPages and UpdataImage current).
    /// </summary>
    public class FScrollPage : MonoBehaviour
    {
        public float duration = 0.3f;//翻页时间
        public bool isScroll;//是否正在拖动

        private Transform conent;
        private List<FScollObject> items;
        private int itemID;//当前物体的序号
        private Tweener tweener;
        private Vector3 downMouse;
        private Vector3 downConent;

        /// <summary>
        /// Collects the items, tells each its index and jumps to item id without a tween.
        /// </summary>
        public void Init(int id)
        {
            Collect();
            if (tweener != null)
            {
                tweener.Kill();
            }
            itemID = Mathf.Clamp(id, 0, items.Count - 1);
            Vector3 pos = conent.localPosition;
            pos.x = -items[itemID].postion.x;
            conent.localPosition = pos;
            Settle(itemID);
        }

        /// <summary>
        /// Tweens Conent to item id (clamped to the items); the item is reported once the tween ends.
        /// </summary>
        public void MoveToItemID(int id)
        {
            if (items == null)
            {
                Collect();
            }
            if (tweener != null)
            {
                tweener.Kill();
            }
            itemID = Mathf.Clamp(id, 0, items.Count - 1);
            int settleID = itemID;
            tweener = conent.DOLocalMoveX(-items[itemID].postion.x, duration);
            tweener.OnComplete(() => Settle(settleID));
        }

        /// <summary>
        /// Starts a drag: Conent follows the pointer sideways until OnScrollUp.
        /// </summary>
        public void OnScrollDown()
        {
            if (items == null)
            {
                Collect();
            }
            if (tweener != null)
            {
                tweener.Kill();
            }
            isScroll = true;
            downMouse = Input.mousePosition;
            downConent = conent.localPosition;
        }

        /// <summary>
        /// Ends a drag: a press that did not move is a click on the current item, otherwise the
        /// page moves to the item nearest to where Conent was left.
        /// </summary>
        public void OnScrollUp()
        {
            isScroll = false;
            if (Mathf.Abs(conent.localPosition.x - downConent.x) < 10f)
            {
                conent.localPosition = downConent;
                IFScrollItem item = conent.GetChild(itemID).GetComponent<IFScrollItem>();
                if (item != null)
                {
                    item.OnScrollClick();
                }
                return;
            }
            int nearest = itemID;
            float best = float.MaxValue;
            for (int i = 0; i < items.Count; i++)
            {
                float d = Mathf.Abs(conent.localPosition.x + items[i].postion.x);
                if (d < best)
                {
                    best = d;
                    nearest = i;
                }
            }
            MoveToItemID(nearest);
        }

        void Update()
        {
            if (isScroll)
            {
                Vector3 pos = downConent;
                pos.x += Input.mousePosition.x - downMouse.x;
                conent.localPosition = pos;
            }
        }

        void Collect()
        {
            conent = transform.Find("Conent");
            items = new List<FScollObject>();
            for (int i = 0; i < conent.childCount; i++)
            {
                Transform t = conent.GetChild(i);
                items.Add(new FScollObject(t as RectTransform, i, t.localPosition, t.localPosition));
                IFScrollItem item = t.GetComponent<IFScrollItem>();
                if (item != null)
                {
                    item.OnScrollInit(this, i);
                }
            }
        }

        void Settle(int id)
        {
            // The shop's pagers, named after the profile field, hold their kind's selection.
            switch (name)
            {
                case "HandDataNumber": IntegratedPeripherals.HandDataNumberFake = id.ToString(); break;
                case "MeatDataNumber": IntegratedPeripherals.MeatDataNumberFake = id.ToString(); break;
                case "PersonDataNumber": IntegratedPeripherals.PersonDataNumberFake = id.ToString(); break;
            }
            IFScrollItem item = conent.GetChild(id).GetComponent<IFScrollItem>();
            if (item != null)
            {
                item.OnScrollPitch();
            }
        }
    }
}
