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

        protected override void onNo()
        {
            onClose();
            if (OnClose != null)
            {
                OnClose();
            }
        }
    }

}
