using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;

namespace WelbeVel.Modules.Notifications.Views
{

    /// <summary>
    /// The view reports true on yes. It reports false on no or close.
    /// </summary>
    public class BuyItemView : BaseNotificationView
    {
        /// <summary>
        /// Gets called when the buy notification is answered. Passes whether the item was bought.
        /// </summary>
        public event System.Action<bool> OnItemBought;

        protected override void onYes()
        {
            // Yes also triggers onClose, which is attached first in Init, so a yes click reports
            // false first and then true.
            ReportItemBought(true);
        }

        protected override void onNo()
        {
            onClose();
        }

        protected override void onClose()
        {
            base.onClose();
            ReportItemBought(false);
        }

        private void ReportItemBought(bool isBought)
        {
            if (OnItemBought != null)
            {
                OnItemBought(isBought);
            }
        }

    }

}
