/*
 * Level-up panel that adds two labels, one for the level and one for the unlocked items; each
 * setter ignores a label left unassigned in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WelbeVel.Modules.Notifications.Views
{
    public class LevelUpNotificationView : BaseNotificationView
    {
        [Header("The current level label"), SerializeField]
        private Text _currentLevelLabel;

        [Header("The unlock x items label")]
        [SerializeField]
        private Text _unlockedXItemsLabel;

        /// <summary>
        /// Called by LevelUpNotificationMediator with the level already converted to text.
        /// </summary>
        internal void SetCurrentLevelLabel(string text)
        {
            if (_currentLevelLabel != null)
            {
                _currentLevelLabel.text = text;
            }
        }

        internal void SetUnlockXItemsLabel(string text)
        {
            if (_unlockedXItemsLabel != null)
            {
                _unlockedXItemsLabel.text = text;
            }
        }
    }

}
