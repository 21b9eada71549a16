/*
 * Shared mediator that drives a BaseNotificationView found on its own GameObject. PreRegister
 * stores the view, OnRegister wires it through Init, OnRemove unwires it through CleanUp, and the
 * protected helpers forward label text to it. Subclasses attach their own signal listeners and
 * call these base steps, so the view must be set before Init runs.
 */
using strange.extensions.mediation.impl;
using WelbeVel.Modules.Notifications.Config;
namespace WelbeVel.Modules.Notifications.Views
{
    public class BaseNotificationMediator : Mediator
    {
        private BaseNotificationView _view;
        /// <summary>
        /// Gate for onShow: while it is false a show request is dropped, but hiding still works.
        /// QuitGameNotificationMediator clears it and sets it again.
        /// </summary>
        protected bool _isEnabled = true; 

        [Inject] public ShowNotificationSignal _showNotificationSignal { get; set; }
        

        public override void PreRegister()
        {
            SetView(GetComponent<BaseNotificationView>());
        }

        public override void OnRegister()
        {
            _view.Init();
        }

        public override void OnRemove()
        {
            _view.CleanUp();   
        }

        private void SetView(BaseNotificationView view)
        {
            _view = view;
        }

        protected virtual void onShow(NotificationType notificationType)
        {
            // The view still filters by its own notification type, so a request for another type
            // passes this check and then does nothing.
            if (_isEnabled)
            {
                _view.Show(notificationType);
            }
        }

        protected virtual void onHide(NotificationType notificationType)
        {
            _view.Hide(notificationType);
        }

        protected virtual void SetTitleLabel(string text)
        {
            _view.SetTitleLabel(text);
        }

        protected virtual void SetQuestionLabel(string text)
        {
            _view.SetQuestionLabel(text);
        }

        protected virtual void SetCloseButtonLabel(string text)
        {
            _view.SetCloseButtonLabel(text);
        }

        protected virtual void SetYesButtonLabel(string text)
        {
            _view.SetYesButtonLabel(text);
        }

        protected virtual void SetNoButtonLabel(string text)
        {
            _view.SetNoButtonLabel(text);
        }

        /// <summary>
        /// Override this method within the actual mediator instance.
        /// </summary>
        protected virtual void onShow()
        {

        }

    }
}
