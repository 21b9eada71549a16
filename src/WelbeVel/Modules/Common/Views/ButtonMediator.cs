/*
 * Connects the ButtonView on the same object to DisableButtonSignal. On register, it starts the
 * view's click listening and subscribes to the signal. On remove, it unsubscribes first and then
 * has the view drop its click listener.
 */
using strange.extensions.mediation.impl;
using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.Common.Views
{
    /// <summary>
    /// Starts the ButtonView on its object and enables or disables it when a DisableButtonSignal
    /// names its type.
    /// </summary>
    public class ButtonMediator : Mediator
    {
        private ButtonView _buttonView;

        [Inject]
        public DisableButtonSignal DisableButtonSignal { get; set; }

        public override void OnRegister()
        {
            // The ButtonView must sit on this object; without it, Init throws a
            // NullReferenceException.
            _buttonView = GetComponent<ButtonView>();
            _buttonView.Init();
            DisableButtonSignal.AddListener(onDisableButton);
        }

        public override void OnRemove()
        {
            DisableButtonSignal.RemoveListener(onDisableButton);
            _buttonView.CleanUp();
        }

        /// <summary>
        /// Only the view whose type matches changes. For example, a dispatch of (its type, false)
        /// makes the button non-interactable, and every other button ignores it.
        /// </summary>
        private void onDisableButton(ButtonTypes buttonType, bool state)
        {
            if (buttonType == _buttonView.ButtonType)
            {
                _buttonView.SetInteractable(state);
            }
        }
    }
}
