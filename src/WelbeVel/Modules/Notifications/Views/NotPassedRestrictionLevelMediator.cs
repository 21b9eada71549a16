/*
 * Shows the restriction-level notification from the configuration signal, setting only its title
 * and question labels; the button texts keep their prefab values. The view is injected, and the
 * listener is added before base.OnRegister initializes it.
 */
using strange.extensions.mediation.impl;
using WelbeVel.Modules.Notifications.Config;
namespace WelbeVel.Modules.Notifications.Views
{

    public class NotPassedRestrictionLevelMediator : BaseNotificationMediator
    {
        [Inject]
        public NotPassedRestrictionLevelView _view { get; set; }

        [Inject]
        public ShowNotificationWithConfigurationSignal _showNotificationWithConfigurationSignal { get; set; }

        public override void OnRegister()
        {
            _showNotificationWithConfigurationSignal.AddListener(onShowNotification);
            base.OnRegister();
        }

        public override void OnRemove()
        {
            _showNotificationWithConfigurationSignal.RemoveListener(onShowNotification);
            base.OnRemove();
        }

        private void onShowNotification(NotificationType notificationType, NotificationConfiguration configuration)
        {
            SetTitleLabel(configuration.TitleLabel);
            SetQuestionLabel(configuration.QuestionLabel);
            
            // Same gate as the base onShow; the view then drops any request whose type differs
            // from its own.
            if (_isEnabled)
            {
                _view.Show(notificationType);
            }
        }
    }

}
