/*
 * Connects a CloseContextButtonView to the signal system. PreRegister takes the view from the same
 * GameObject, OnRegister subscribes and wires the button, and a click dispatches the injected
 * RemoveRootSignal. OnRemove undoes both steps so the view keeps no handler.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using WelbeVel.Modules.Main.Config;

namespace WelbeVel.Modules.Main.Views
{
    public class CloseContextButtonMediator : Mediator
    {
        private CloseContextButtonView _view;

        [Inject]
        public RemoveRootSignal RemoveRootSignal { get; set; }

        public override void PreRegister()
        {
            SetView(GetComponent<CloseContextButtonView>());
        }

        public override void OnRegister()
        {
            _view.OnClick += onClick;
            _view.Init();
        }

        public override void OnRemove()
        {
            _view.OnClick -= onClick;
            _view.CleanUp();
        }

        private void SetView(CloseContextButtonView view)
        {
            _view = view;
        }

        private void onClick()
        {
            RemoveRootSignal.Dispatch();
        }
    }
}
