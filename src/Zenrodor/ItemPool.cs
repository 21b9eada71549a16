/*
 * Keeps at most one item displayed. Showing an item hides the previous one, and with hideItem
 * true, showing the item already displayed hides it instead, so one button can toggle it.
 */
using UnityEngine;

namespace Zenrodor
{
    public class ItemPool : MonoBehaviour
    {
        private BaseItem currentItem;

        public BaseItem startItem;

        public bool hideItem = true;
        void Start()
        {
            if (startItem != null)
                ShowItem(startItem);
        }

        public void ShowItem(BaseItem item)
        {
            if (currentItem != null)
            {
                if (currentItem == item && !currentItem.IsHidden() && hideItem)
                {
                    currentItem.Hide();
                    return;
                }
                else
                    currentItem.Hide();
            }
            currentItem = item;
            currentItem.Display();
        }

        public void HideCurrent()
        {
            // An item must have been shown first, because currentItem is null until then.
            currentItem.Hide();
        }
    }
}
