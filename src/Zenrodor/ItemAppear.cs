/*
 * An item shown and hidden by switching its GameObject on and off. It tracks the state itself and
 * starts as hidden whatever the object's active state.
 */
using UnityEngine;

namespace Zenrodor
{
    public class ItemAppear : BaseItem
    {
        private bool isHidden = true;
        public override void Display()
        {
            isHidden = false;
            gameObject.SetActive(true);
        }

        public override void Hide()
        {
            isHidden = true;
            gameObject.SetActive(false);
        }

        public override bool IsHidden()
        {
            return isHidden;
        }
    }
}
