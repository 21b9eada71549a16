/*
 * Drives the quit prompt. Show requests go through the base gate, and the view's OnClose event
 * dispatches EnableNotificationsSignal and reopens the gate. The view raises OnClose whenever one
 * of its buttons hides the prompt.
 */
using strange.extensions.mediation.impl;
using WelbeVel.Modules.Notifications.Config;

namespace WelbeVel.Modules.Notifications.Views
{

    /// <summary>
    /// This blocks repeated quit prompts until the player closes the prompt, and then re-enables
    /// notifications.
    /// </summary>
    public class QuitGameNotificationMediator : BaseNotificationMediator
    {
        private QuitGameNotificationView _view;

        [Inject]
        public EnableNotificationsSignal _enableNotificationsSignal { get; set; }

        public override void PreRegister()
        {
            base.PreRegister();
            _view = GetComponent<QuitGameNotificationView>();
        }

        public override void OnRegister()
        {
            _showNotificationSignal.AddListener(onShow);
            base.OnRegister();
            // Subscribed after base.OnRegister, so Init has already hooked the buttons that lead
            // to OnClose.
            _view.OnClose += onClose;
        }

        public override void OnRemove()
        {
            _showNotificationSignal.RemoveListener(onShow);
            base.OnRemove();
            _view.OnClose -= onClose;
        }
        
        protected override void onShow(NotificationType notificationType)
        {
            base.onShow(notificationType);

            // Cleared after base.onShow, so the request that opens the prompt still shows; later
            // requests are dropped until onClose.
            _isEnabled = false;
        }
 
        private void onClose()
        {
            _enableNotificationsSignal.Dispatch();
            _isEnabled = true;
        }
    }
}
