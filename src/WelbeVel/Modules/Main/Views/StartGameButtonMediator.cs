/*
 * Connects a StartGameButtonView to the signal system. The view is taken from the same GameObject
 * in PreRegister and wired in OnRegister. A click dispatches the injected StartGameSignal and then
 * asks the view to disable itself.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using WelbeVel.Modules.Main.Config;


namespace WelbeVel.Modules.Main.Views
{
    public class StartGameButtonMediator : Mediator
    {
        private StartGameButtonView _view;

        [Inject]
        public StartGameSignal StartGameSignal { get; set; }


        public override void PreRegister()
        {
            SetView(GetComponent<StartGameButtonView>());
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

        private void SetView(StartGameButtonView view)
        {
            _view = view;
        }

        private void onClick()
        {
            StartGameSignal.Dispatch();

            _view.Disable();
        }
    }
}
