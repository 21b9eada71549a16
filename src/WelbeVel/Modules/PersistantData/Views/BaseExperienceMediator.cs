/*
 * Mediates a BaseExperienceView on the same GameObject. It hands the view the injected save-load
 * and experience objects, starts it, and turns the view's level-up event into a level-up
 * notification signal.
 */
using strange.extensions.mediation.impl;
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.Notifications.Config;
using WelbeVel.Modules.PersistantData.Config;
using WelbeVel.Modules.PersistantData.Views;
namespace WelbeVel.Modules.PersistantData.Views
{
    public class BaseExperienceMediator : Mediator
    {
        private BaseExperienceView _view;

        [Inject]
        public ISaveLoad _saveLoad { get; set; }

        [Inject]
        public IExperience _experience { get; set; }

        [Inject]
        public ShowNotificationSignal _showNotificationSignal { get; set; }

        public override void PreRegister()
        {
            SetView(GetComponent<BaseExperienceView>());
        }

        public override void OnRegister()
        {
            // Both setters must run before Init, which subscribes to the experience object and
            // reads the saved value.
            _view.SetSaveLoad(_saveLoad);
            _view.SetExperience(_experience);

            // Subscribed before Init, so events raised while Init sets the loaded amount also
            // reach this mediator.
            _view.OnLevelUp += onLevelUp;
            _view.OnXpChanged += onXPChanged;
            _view.Init();
        }

        public override void OnRemove()
        {
            _view.CleanUp();

            _view.OnLevelUp -= onLevelUp;
            _view.OnXpChanged -= onXPChanged;
        }

        /// <summary>
        /// Sets the view.
        /// </summary>
        /// <param name="view">View.</param>
        private void SetView(BaseExperienceView view)
        {
            _view = view;
        }

        private void onLevelUp()
        {
            _showNotificationSignal.Dispatch(NotificationType.LevelUp);
        }

        private void onXPChanged(int exp)
        {
        }
    }
}
