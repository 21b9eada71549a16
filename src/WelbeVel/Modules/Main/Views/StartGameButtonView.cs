/*
 * Exposes the start button's clicks as an OnClick event. It lets its mediator enable or disable
 * the view through an ICanvasHandler found on the same GameObject in Awake. A missing button or
 * handler turns the related calls into no-ops.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using System;
using UnityEngine.UI;

namespace WelbeVel.Modules.Main.Views
{
    public class StartGameButtonView : View
    {
        public event Action OnClick;

        [SerializeField]
        [Header("The Button to start the game")]
        private Button _button;

        private ICanvasHandler _canvasHandler;

        private void Awake()
        {
            _canvasHandler = GetComponent<ICanvasHandler>();
        }

        internal void Init()
        {
            if(_button != null)
            {
                _button.onClick.AddListener(onClick);
            }

        }

        internal void CleanUp()
        {
            if (_button != null)
            {
                _button.onClick.RemoveListener(onClick);
            }
        }

        /// <summary>
        /// Enable and Disable hand over entirely to the handler, which decides what happens to the
        /// canvas.
        /// </summary>
        internal void Enable()
        {
            if (_canvasHandler == null)
            {
                return;
            }

            _canvasHandler.Enable();
        }

        internal void Disable()
        {
            if (_canvasHandler == null)
            {
                return;
            }

            _canvasHandler.Disable();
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
