/*
 * Mediates a BaseObjectiveView on the same GameObject. In Start it hands the view the first
 * trigger, action and completable found on the object or its children, then calls Init. While
 * registered, it forwards each ResetStateSignal to the view's Reset.
 */
using strange.extensions.mediation.impl;
using WelbeVel.Modules.MiniGames.Config;
using WelbeVel.Modules.Objectives.Config;

namespace WelbeVel.Modules.Objectives.Views
{
    public class BaseObjectiveMediator : Mediator
    {
        /// <summary>
        /// The view.
        /// </summary>
        private BaseObjectiveView _view;

        /// <summary>
        /// The completable.
        /// </summary>
        private WelbeVel.Modules.Objectives.Config.ICompletable<int> _completable;

        /// <summary>
        /// Signal that is dispatched when the state should be reset.
        /// </summary>
        [Inject]
        public ResetStateSignal ResetStateSignal { get; set; }

        public override void PreRegister()
        {
            SetView(GetComponent<BaseObjectiveView>());
        }

        public override void OnRegister()
        {
            ResetStateSignal.AddListener(onReset);
        }

        private void Start()
        {
            // SetTrigger and SetCompletable subscribe to what they receive at once, so both
            // components must exist in the hierarchy.
            _view.SetTrigger(GetComponentInChildren<ITrigger>());
            _view.SetAction(GetComponentInChildren<IAction>());
            _view.SetCompletable(GetComponentInChildren<ICompletable>());
            _view.Init();
        }

        public override void OnRemove()
        {
            ResetStateSignal.RemoveListener(onReset);
            _view.CleanUp();
        }

        /// <summary>
        /// Sets the view.
        /// </summary>
        /// <param name="view">View.</param>
        private void SetView(BaseObjectiveView view)
        {
            _view = view;
            _completable = _view.GetComponent<WelbeVel.Modules.Objectives.Config.ICompletable<int>>();
        }

        private void onReset(bool isHardReset)
        {
            // A soft reset (false) leaves completed objectives alone; a hard reset clears
            // completion and resets the action.
            _view.Reset(isHardReset);
        }
    }
}
