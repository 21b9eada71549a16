/*
 * Turns Escape key releases into a quit-game notification, shown once until notifications are
 * enabled again. The view reports each release, and the mediator dispatches ShowNotificationSignal
 * with the QuitGame type and then blocks further requests. EnableNotificationsSignal lifts the
 * block.
 */
namespace WelbeVel.Modules.Main.Views
{
    using strange.extensions.mediation.impl;
    using WelbeVel.Modules.Notifications.Config;

    public class QuitGameMediator : Mediator
    {
        private QuitGameView _view;
        private bool _isEnabled;

        public QuitGameMediator()
        {
        }

        [Inject]
        public ShowNotificationSignal _showNotificationSignal { get; set; }

        [Inject]
        public EnableNotificationsSignal _enableNotificationsSignal { get; set; }

        public override void PreRegister()
        {
            this.SetView(this.GetComponent<QuitGameView>());
            // The flag starts unblocked, so the first Escape release shows the notification.
            this._isEnabled = true;
        }

        public override void OnRegister()
        {
            this._enableNotificationsSignal.AddListener(this.onEnableNotification);

            this._view.OnQuitGame += this.onQuitGame;
        }

        public override void OnRemove()
        {
            this._enableNotificationsSignal.RemoveListener(this.onEnableNotification);

            this._view.OnQuitGame -= this.onQuitGame;
        }

        private void SetView(QuitGameView view)
        {
            this._view = view;
        }

        private void onQuitGame()
        {
            // While blocked, further presses are ignored. For example, three presses dispatch
            // once, until EnableNotificationsSignal sets the flag back.
            if (this._isEnabled)
            {
                _showNotificationSignal.Dispatch(NotificationType.QuitGame);
                this._isEnabled = false;
            }
        }

        private void onEnableNotification()
        {
            this._isEnabled = true;
        }
    }
}
