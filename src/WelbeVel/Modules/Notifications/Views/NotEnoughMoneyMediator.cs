/*
 * Shows the not-enough-money notification from the configuration signal. It writes only the title
 * and question labels, so the button texts stay as set on the prefab. Its view comes by injection
 * rather than from GetComponent.
 */
using strange.extensions.mediation.impl;
using WelbeVel.Modules.Notifications.Config;
namespace WelbeVel.Modules.Notifications.Views
{

    public class NotEnoughMoneyMediator : BaseNotificationMediator
    {
        [Inject]
        public NotEnoughMoneyView _view { get; set; }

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
            // Labels are written for every dispatched type; only a view with a matching type then
            // appears.
            SetTitleLabel(configuration.TitleLabel);
            SetQuestionLabel(configuration.QuestionLabel);

            if (_isEnabled)
            {
                _view.Show(notificationType);
            }
        }
    }


}
