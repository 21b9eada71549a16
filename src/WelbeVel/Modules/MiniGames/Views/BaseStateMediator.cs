namespace WelbeVel.Modules.MiniGames.Views
{
    using WelbeVel.Modules.MiniGames.Config;
    using WelbeVel.Modules.Objectives.Config;

    /* @name            : BaseStateMediator.cs
     * @description     : Mediator for the Base class of a State in a Mini Game
     * @create date     : 27/06/2016
     * @last change date: 11/08/2016
     * @last change     : Added removal of objectives and state in this state.
     */
	public class BaseStateMediator : global::strange.extensions.mediation.impl.Mediator
    {
        #region Methods
        #region Inject
        [Inject]
        public ResetStateSignal                 ResetStateSignal    { get; set; }
        #endregion
        /// <summary>
        /// View, state and objective list are set before OnRegister, which depends on all three.
        /// </summary>
        public override void PreRegister()
        {
            SetView(GetComponent<BaseStateView>());
            SetCompletable(GetComponent<IState>());

            _objectives = new System.Collections.Generic.List<IObjective>();
        }
        /// <summary>
        /// Called on Mediator start. Registers the reset listener and the child objectives.
        /// </summary>
        public override void OnRegister()
        {
            ResetStateSignal.AddListener(onResetState);

            // Init must run before objectives are added because it creates the view's list.
            _view.Init();
            IObjective[] objectives = GetComponentsInChildren<IObjective>();

            for (int i = 0; i < objectives.Length; i++)
            {
                // The child order gives each objective its ID, so moving children in the hierarchy
                // changes the IDs.
                onSubscribeObjective(objectives[i], i);
            }
        }

        public override void OnRemove()
        {
            ResetStateSignal.RemoveListener(onResetState);

            _view.CleanUp();

            // Objective listeners are removed before the list is cleared so that none stay
            // attached.
            RemoveListeners();

            _objectives.Clear();
        }
        void SetView(BaseStateView view)
        {
            _view = view;
        }
        /// <summary>
        /// Adds an objective for subscription, helps abstracting the process of
        /// retrieving everything needed on a BaseMiniGame and added to this state
        /// </summary>
        void onSubscribeObjective(IObjective objective, int objectiveId)
        {
            // Each objective starts out not completed.
            ObjectiveData data = new ObjectiveData(objective, objectiveId, false);
            _view.AddObjective(data);
            _objectives.Add(objective);
            // The listener is attached by the index of the objective just added.
            AddListener(_objectives.Count - 1);
        }
        void AddListener(int index)
        {
            _objectives[index].OnCompleted += onCompleted;
        }
        void RemoveListeners()
        {
            for (int i = 0; i < _objectives.Count; i++)
            {
                _objectives[i].OnCompleted -= onCompleted;
            }
        }

        void SetCompletable(IState state)
        {
            _state = state;
        }

        void onCompleted(IObjective objective)
        {
            _view.onCompleted(objective);
        }

        void onResetState(bool isHardReset)
        {
            _view.ResetState(isHardReset);
        }
        #endregion

        #region Attributes
        BaseStateView                                   _view;
        IState                                          _state;
        System.Collections.Generic.List<IObjective>     _objectives;
        #endregion
    }

}
