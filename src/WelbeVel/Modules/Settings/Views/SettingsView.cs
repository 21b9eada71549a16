/*
 * Shows or hides one serialized panel by setting its active state; Init, called by
 * SettingsMediator on registration, hides it, and with no panel assigned every call does nothing.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace WelbeVel.Modules.Settings.Views
{
    /// <summary>
    /// The settings panel; it starts hidden.
    /// </summary>
    public class SettingsView : View
    {
        [Header("Settings Panel")]
        [SerializeField]
        GameObject _panel;

        internal void Init ()
        {
            Hide ();
        }

        internal void Show ()
        {
            SetState (true);
        }

        internal void Hide ()
        {
            SetState (false);
        }

        void SetState (bool state)
        {
            if (_panel != null) {
                _panel.SetActive (state);
            }
        }
    }
}
