using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;

namespace WelbeVel.Modules.Notifications.Views
{

    /// <summary>
    /// The view reports true on yes and false on no; close only hides it.
    /// </summary>
    public class BuyItemView : BaseNotificationView
    {
        /// <summary>
        /// Gets called when the buy notification is answered. Passes whether the item was bought.
        /// </summary>
        public event System.Action<bool> OnItemBought;

        protected override void onYes()
        {
            // Yes also triggers onClose, which is attached first in Init and only hides the
            // dialog, so a yes click reports true alone.
            ReportItemBought(true);
        }

        protected override void onNo()
        {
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
