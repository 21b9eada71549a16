/*
 * Forwards clicks on an assigned button to Trigger with Start; with no button set, it never
 * triggers.
 */
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Modules.Objectives.Config;
using WelbeVel.Modules.Objectives.Views;

namespace Assets.PrinsesCastleStory.Scripts.Modules.Objectives.Views
{
    /// <summary>
    /// Triggers with Start when its button is clicked, while the object is enabled.
    /// </summary>
    public class TriggerButtonView : BaseTriggerView
    {
        [Header("Trigger Button")]
        [SerializeField]
        private Button _button;

        /// <summary>
        /// Listens only while enabled and stops on disable, so a disabled trigger ignores clicks
        /// and re-enabling adds no second listener.
        /// </summary>
        private void OnEnable()
        {
            if (_button != null)
            {
                _button.onClick.AddListener(onClick);
            }
        }

        private void OnDisable()
        {
            if (_button != null)
            {
                _button.onClick.RemoveListener(onClick);
            }
        }

        private void onClick()
        {
            Trigger(TriggerState.Start);
        }
    }

    public class TriggerButtonMediator : BaseTriggerMediator
    {
    }
}
