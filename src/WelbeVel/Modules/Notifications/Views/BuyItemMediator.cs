/*
 * Fills and shows the buy-item notification from a configuration signal, and forwards the player's
 * answer as ReportItemBoughtSignal. It keeps its own typed reference to BuyItemView next to the
 * base view reference; both are found on the same GameObject in PreRegister.
 */
using strange.extensions.mediation.impl;
using WelbeVel.Modules.Notifications.Config;
namespace WelbeVel.Modules.Notifications.Views
{

    public class BuyItemMediator : BaseNotificationMediator
    {

        private BuyItemView _view;

        [Inject]
        public ShowNotificationWithConfigurationSignal _showNotificationWithConfigurationSignal { get; set; }

        [Inject]
        public ReportItemBoughtSignal _reportItemBoughtSignal { get; set; }
        

        public override void PreRegister()
        {
            base.PreRegister();
            _view = GetComponent<BuyItemView>();
        }

        public override void OnRegister()
        {
            // The listener is added before base.OnRegister runs the view's Init, and OnRemove
            // undoes both steps in the same order.
            _showNotificationWithConfigurationSignal.AddListener(onShowNotification);
            base.OnRegister();
            _view.OnItemBought += OnReportItemBought;
        }

        public override void OnRemove()
        {
            _showNotificationWithConfigurationSignal.RemoveListener(onShowNotification);
            base.OnRemove();
            _view.OnItemBought -= OnReportItemBought;
        }


        /// <summary>
        /// Labels are written for any dispatched type; the view's type filter then decides whether
        /// the dialog appears.
        /// </summary>
        private void onShowNotification(NotificationType notificationType, NotificationConfiguration configuration)
        {
            string titleLabel = configuration.TitleLabel;
            string questionLabel = configuration.QuestionLabel;
            string yesLabel = configuration.YesButtonLabel;
            string noLabel = configuration.NoButtonLabel;
            string closeLabel = configuration.CloseButtonLabel;
            int price = 0;
            object[] extraParams = configuration.ExtraParameters;
            // The first extra parameter must be a boxed int, or the cast throws; with no extra
            // parameters, price stays 0.
            if (extraParams != null && extraParams.Length > 0)
            {
                price = (int)extraParams[0];
            }
            SetTitleLabel(titleLabel);
            SetQuestionLabel(questionLabel);

            // Button labels equal to NOTSETVALUE are skipped, so the text already on the button is
            // kept.
            if (yesLabel != NotificationConfiguration.NOTSETVALUE)
            {
                SetYesButtonLabel(yesLabel);
            }

            if (noLabel != NotificationConfiguration.NOTSETVALUE)
            {
                SetNoButtonLabel(noLabel);
            }

            if (closeLabel != NotificationConfiguration.NOTSETVALUE)
            {
                SetCloseButtonLabel(closeLabel);
            }

            // Shown through the typed view directly, with the same _isEnabled gate that the base
            // onShow uses.
            if (_isEnabled)
            {
                _view.Show(notificationType);
            }
        }

        private void OnReportItemBought(bool isBought)
        {
            _reportItemBoughtSignal.Dispatch(isBought);
        }
    }

}
