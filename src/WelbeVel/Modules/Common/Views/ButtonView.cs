/*
 * Wraps a serialized UI Button. Init hooks its clicks to onClick, CleanUp unhooks them, and
 * SetInteractable switches the button on or off. Each of these steps does nothing when no button
 * is assigned.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.Common.Views
{
    /// <summary>
    /// A button whose clicks reach onClick. Its type tells which DisableButtonSignal dispatches
    /// switch it.
    /// </summary>
    public class ButtonView : View
    {
        [Header("Button")]
        [SerializeField]
        private Button _button;

        [Header("Button Type")]
        [SerializeField]
        private ButtonTypes _buttonType;

        public ButtonTypes ButtonType { get { return _buttonType; } }

        /// <summary>
        /// Init should be paired with CleanUp. Calling Init twice adds the listener twice, so one
        /// click would then run onClick twice.
        /// </summary>
        internal virtual void Init()
        {
            if (_button != null)
            {
                _button.onClick.AddListener(onClick);
            }
        }

        internal virtual void CleanUp()
        {
            if (_button != null)
            {
                _button.onClick.RemoveListener(onClick);
            }
        }

        internal void SetInteractable(bool state)
        {
            if (_button != null)
            {
                _button.interactable = state;
            }
        }

        /// <summary>
        /// Subclasses override this to act on a click; the base version does nothing.
        /// </summary>
        protected virtual void onClick()
        {
        }
    }
}
