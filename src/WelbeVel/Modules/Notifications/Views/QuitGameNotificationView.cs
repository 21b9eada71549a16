using System;
using UnityEngine.UI;
using UnityEngine;

namespace WelbeVel.Modules.Notifications.Views
{
    public class QuitGameNotificationView : BaseNotificationView
    {

        public event Action OnClose;

        /// <summary>
        /// Quit is ignored in the editor and on platforms that do not allow it.
        /// </summary>
        protected override void onYes()
        {
            Application.Quit();
        }

        /// <summary>
        /// Close, yes and no all hide the prompt through onClose, so each of them raises OnClose.
        /// </summary>
        protected override void onClose()
        {
            base.onClose();
            if (OnClose != null)
            {
                OnClose();
            }
        }
    }

}
