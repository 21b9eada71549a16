/*
 * Coordinates a mini-game between its view, its states and the shared signals. PreRegister takes
 * the view and an ICompletable from the same GameObject, and OnRegister hooks up the signals.
 * Start, called later by Unity, initialises the view, gathers each IState below this object,
 * registers each one with the view under its index and listens for its completion. Switching steps
 * updates the view and broadcasts a partial reset. Ending the game shows an automatic ad, submits
 * a Result and asks for the root to be removed.
 */
namespace WelbeVel.Modules.MiniGames.Views
{
    using UnityEngine;
    using WelbeVel.Modules.Ads.Config;
    using WelbeVel.Modules.Common.Config;
    using WelbeVel.Modules.MiniGames.Config;
    using WelbeVel.Modules.Objectives.Config;
    using WelbeVel.Modules.Main.Config;
    using strange.extensions.mediation.impl;

    public class BaseMiniGameMediator : Mediator
    {
        private BaseMiniGameView _view;
        private ICompletable _completable;
        private IState[] _states;

        public BaseMiniGameMediator()
        {
        }

        [Inject]
        public SwitchStateSignal SwitchStateSignal { get; set; }

        [Inject]
        public ResetStateSignal ResetStateSignal { get; set; }

        [Inject]
        public DisableButtonSignal DisableButtonSignal { get; set; }

        [Inject]
        public SubmitResultSignal SubmitResultSignal { get; set; }

        [Inject]
        public ResetMiniGameSignal ResetMiniGameSignal { get; set; }

        [Inject]
        public EndMiniGameSignal EndMiniGameSignal { get; set; }

        [Inject]
        public RemoveRootSignal RemoveRootSignal { get; set; }

        [Inject]
        public ShowAdsSignal ShowAdsSignal { get; set; }

        [Inject]
        public ToggleEffectSignal _toggleEffectSignal { get; set; }


        public override void PreRegister()
        {
            this.SetView(this.GetComponent<BaseMiniGameView>());
            this.SetCompletable(this.GetComponent<ICompletable>());
        }

        public override void OnRegister()
        {
            // _completable comes from GetComponent in PreRegister, so without an ICompletable on
            // this GameObject this subscription throws.
            this._completable.OnCompleted += this.onCompleted;
            this.SwitchStateSignal.AddListener(this.onSwitchState);
            this.ResetMiniGameSignal.AddListener(this.onResetMiniGame);
            this.EndMiniGameSignal.AddListener(this.onEndMiniGame);
            this._view.OnDisableButton += this.onDisableButton;
        }

        public override void OnRemove()
        {
            this._completable.OnCompleted -= this.onCompleted;
            this.SwitchStateSignal.RemoveListener(this.onSwitchState);
            this.ResetMiniGameSignal.RemoveListener(this.onResetMiniGame);
            this.EndMiniGameSignal.RemoveListener(this.onEndMiniGame);
            this._view.OnDisableButton -= this.onDisableButton;

            this._view.CleanUp();

            // Unhooks the per-state subscriptions made in Start.
            this.RemoveListeners();
        }

        protected virtual void Start()
        {
            this._view.Init();

            // GetComponentsInChildren includes this GameObject itself and, by default, only active
            // objects, so states on inactive children are not registered.
            this._states = this.GetComponentsInChildren<IState>();

            // The loop index becomes each state's ID, so IDs follow hierarchy order starting at 0.
            for (int i = 0; i < this._states.Length; i++)
            {
                this.onSubscribeState(this._states[i], i);
                this._states[i].OnCompleted += this.onStateCompleted;
            }
        }

        private void SetView(BaseMiniGameView view)
        {
            this._view = view;
        }

        private void SetCompletable(ICompletable completable)
        {
            this._completable = completable;
        }

        /// <summary>
        /// If OnRemove runs before Start, _states is still null and nothing was subscribed.
        /// </summary>
        private void RemoveListeners()
        {
            if (this._states == null)
            {
                return;
            }

            for (int i = 0; i < this._states.Length; i++)
            {
                this._states[i].OnCompleted -= this.onStateCompleted;
            }
        }

        private void onStateCompleted(IState state)
        {
            this._view.onCompleted(state);
        }

        private void onSubscribeState(IState state, int id)
        {
            var data = new StateData(state, id, false);
            this._view.AddState(data);
        }

        private void onSwitchState(int step)
        {
            this._view.SwitchState(step);
            // false marks a step change, as opposed to the true that onResetMiniGame sends for a
            // full reset.
            this.ResetStateSignal.Dispatch(false);
        }

        private void onDisableButton(ButtonTypes buttonType, bool state)
        {
            this.DisableButtonSignal.Dispatch(buttonType, state);
        }

        private Result CheckFullComplete()
        {
            // The total is the number of states found in Start, and the completed count comes from
            // the view. For example, 5 states with 4 completed gives a Result of 80 percent.
            // Before Start, _states is null and this throws.
            return new Result(_view.MiniGameName, _states.Length, _view.ReportStatesCompleted());
        }

        protected virtual void onClick(int i)
        {
            Debug.Log("Check");
            // The base only logs and turns the effect off; overrides can add to this.
            _toggleEffectSignal.Dispatch(false);
        }

        public virtual void onCompleted()
        {
        }

        private void SubmitAndReturn()
        {
            // The result is dispatched first, so its listeners receive it before the root removal
            // is requested.
            this.SubmitResult();
            this.RemoveRootSignal.Dispatch();
        }

        private void onResetMiniGame()
        {
            this.ResetStateSignal.Dispatch(true);
            this._view.SwitchToFirstState();
        }

        private void onEndMiniGame()
        {
            // The ad request goes out before the result is submitted and the root removal is
            // requested.
            ShowAdsSignal.Dispatch(AdType.Automatic);
            this.SubmitAndReturn();
        }

        private void SubmitResult()
        {
            this.SubmitResultSignal.Dispatch(this.CheckFullComplete());
        }
    }
}
