/*
 * Turns the serialized button's clicks into a plain OnClick event for its mediator. Init and
 * CleanUp add and remove the button listener, and calling Init twice without CleanUp would add it
 * twice.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using System;
using UnityEngine.UI;

namespace WelbeVel.Modules.Main.Views
{
    public class CloseContextButtonView : View
    {
        [Header("Close Module Button")]
        [SerializeField]
        private Button _button;

        public event Action OnClick;

        internal void Init()
        {
            _button.onClick.AddListener(onClick);
        }

        internal void CleanUp()
        {
            _button.onClick.RemoveListener(onClick);
        }

        private void onClick()
        {
            if (OnClick != null)
            {
                OnClick();
            }
        }
    }
}
