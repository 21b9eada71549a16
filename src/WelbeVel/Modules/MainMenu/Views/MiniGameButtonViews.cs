/*
 * Turns a click on a main-menu button into the start signal of one mini-game. The view relays its
 * button's onClick as OnClick. The generic mediator finds the view on its own GameObject, wires
 * OnClick to Dispatch of the injected signal T, and then has the view listen to the button; it
 * undoes both on removal.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using WelbeVel.Modules.MainMenu.Config;

namespace WelbeVel.Modules.MainMenu.Views
{
    /// <summary>
    /// A main-menu button that starts one mini-game.
    /// </summary>
    public class MiniGameButtonView : View
    {
        public event Action OnClick;

        [Header("Start Mini Game Button")]
        [SerializeField]
        private Button _button;

        /// <summary>
        /// Init and CleanUp each add or remove the button listener once, so they must be called in
        /// pairs, as the mediator does in OnRegister and OnRemove.
        /// </summary>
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

    /// <summary>
    /// Dispatches the start signal of its mini-game when the button is clicked.
    /// </summary>
    public class MiniGameButtonMediator<T> : Mediator where T : Signal
    {
        private MiniGameButtonView _view;

        [Inject]
        public T StartMiniGameSignal { get; set; }

        public override void PreRegister()
        {
            // GetComponent also finds a subclass such as SpaMiniGameButtonView, so the view must
            // sit on the mediator's own GameObject.
            _view = GetComponent<MiniGameButtonView>();
        }

        public override void OnRegister()
        {
            _view.OnClick += StartMiniGameSignal.Dispatch;
            _view.Init();
        }

        public override void OnRemove()
        {
            // This removal matches the delegate added in OnRegister, because both name the same
            // signal instance and method.
            _view.OnClick -= StartMiniGameSignal.Dispatch;
            _view.CleanUp();
        }
    }

    /// <summary>
    /// Unity cannot attach a generic component, so each mini-game needs these closed, empty types
    /// to pair its button view with a mediator bound to its own start signal.
    /// </summary>
    public class SpaMiniGameButtonView : MiniGameButtonView { }
    public class SpaMiniGameButtonMediator : MiniGameButtonMediator<StartSpaMiniGameSignal> { }
    public class ManicureMiniGameButtonView : MiniGameButtonView { }
    public class ManicureMiniGameButtonMediator : MiniGameButtonMediator<StartManicureMiniGameSignal> { }
    public class PedicureMiniGameButtonView : MiniGameButtonView { }
    public class PedicureMiniGameButtonMediator : MiniGameButtonMediator<StartPedicureMiniGameSignal> { }
    public class HairSalonMiniGameButtonView : MiniGameButtonView { }
    public class HairSalonMiniGameButtonMediator : MiniGameButtonMediator<StartHairSalonMiniGameSignal> { }
    public class MakeupMiniGameButtonView : MiniGameButtonView { }
    public class MakeupMiniGameButtonMediator : MiniGameButtonMediator<StartMakeupMiniGameSignal> { }
    public class DressupMiniGameButtonView : MiniGameButtonView { }
    public class DressupMiniGameButtonMediator : MiniGameButtonMediator<StartDressupMiniGameSignal> { }

    /// <summary>
    /// Bound by the main menu; nothing in the game gives it more to do yet.
    /// </summary>
    public class ChangeOptionView : View { }
    public class ChangeOptionMediator : Mediator { }
}
