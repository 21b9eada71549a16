/*
 * Shows the level-up notification with the player's current level and an unlocked-items message.
 * On each show request of type LevelUp, it first reads the level from the injected IExperience and
 * writes both labels, then lets the base mediator show the view. Requests of other types skip the
 * label update and reach the base only to be filtered out by the view.
 */
using UnityEngine;
using WelbeVel.Modules.Notifications.Config;
using WelbeVel.Modules.PersistantData.Config;
using System.Text;

namespace WelbeVel.Modules.Notifications.Views
{

    public class LevelUpNotificationMediator : BaseNotificationMediator
    {
        /// <summary>
        /// Typed reference to the LevelUpNotificationView found on the same GameObject as the base
        /// view, kept for the level-specific labels.
        /// </summary>
        private LevelUpNotificationView _view;

        private int _level;
        private int _newItems;

        [Inject]
        public IExperience _experience { get; set; }

        public override void PreRegister()
        {
            base.PreRegister();
            SetView(GetComponent<LevelUpNotificationView>());
        }

        public override void OnRegister()
        {
            // The signal is bound to the show-by-type overload, which fills the labels through the
            // parameterless onShow before a level-up is shown.
            _showNotificationSignal.AddListener(onShow);
            base.OnRegister();
        }

        public override void OnRemove()
        {
            _showNotificationSignal.RemoveListener(onShow);
            base.OnRemove();
        }

        protected override void onShow(NotificationType notificationType)
        {
            if (notificationType == NotificationType.LevelUp)
            {
                onShow();
            }

            // Runs for every type; the base gate and the view's type filter decide whether
            // anything shows.
            base.onShow(notificationType);
        }

        protected override void onShow()
        {
            _level = _experience.Level;
            // The unlocked count is a fixed 10 and does not come from IExperience.
            _newItems = 10;

            Debug.Log("YOU HAVE ACTUALLY LEVELED! THE LABLE SHALL BE UPDATED TO:   " + _level);

            SetCurrentLevelLabel(_level.ToString());
            SetUnlockXItemsLabel(BuildUnlockXItemsLabel(_newItems));
        }

        private void SetView(LevelUpNotificationView view)
        {
            _view = view;
        }

        private void SetCurrentLevelLabel(string text)
        {
            _view.SetCurrentLevelLabel(text);
        }

        private void SetUnlockXItemsLabel(string text)
        {
            _view.SetUnlockXItemsLabel(text);
        }

        /// <summary>
        /// Example: an amount of 10 gives "You unlocked 10 new items".
        /// </summary>
        private string BuildUnlockXItemsLabel(int amount)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("You unlocked ");
            builder.Append(amount);
            builder.Append(" new items");
            return builder.ToString();
        }
    }

}
