/*
 * Tracks the objectives of one mini game state and reports when all of them are done. AddObjective
 * collects ObjectiveData entries. onCompleted marks the entry of a finished objective and, once
 * every entry is completed, NotifyCompleted raises OnCompleted and sets _isCompleted. ResetState
 * clears the completed flags and raises OnReset. Init must run first, because it creates the list
 * the other methods use.
 */
namespace WelbeVel.Modules.MiniGames.Views
{
    using System;
    using WelbeVel.Modules.MiniGames.Config;
    using WelbeVel.Modules.Objectives.Config;

    /* @name            : BaseStateView.cs
    * @description      : Base view for a state of a Mini Game
    * @create date      : 27/06/2016
    * @last change date : 11/08/2016
    * @last change      : Added removal of objectives and state in this state.
    */
    public class BaseStateView : global::strange.extensions.mediation.impl.View, IState
    {
        #region Events
        public event Action<IState>         OnCompleted;
        public event Action                 OnReset;
        #endregion
        #region Methods
        #region Internal
        internal virtual void Init()
        {
            _objectives = new System.Collections.Generic.List<ObjectiveData>();
        }
        internal virtual void CleanUp() //should deregister event listeners
        {
        }
        /// <summary>
        /// Data the list already contains is skipped, so an equal objective entry is kept once.
        /// </summary>
        internal void AddObjective(ObjectiveData objective)
        {
            if(!_objectives.Contains(objective))
            {
                _objectives.Add(objective);
            }
        }
        /// <summary>
        /// Builds a new entry with the same objective and ID and the given flag.
        /// </summary>
        internal ObjectiveData SetObjectiveState(ObjectiveData objective, bool isCompleted)
        {
            return new ObjectiveData(objective.Objective, objective.ID, isCompleted);
        }
        /// <summary>
        /// The match is found by comparing objectives, not IDs. With an empty list nothing blocks
        /// completion, so NotifyCompleted runs at once.
        /// </summary>
        internal void onCompleted(IObjective objective)
        {
            bool completed = true;

            for (int i = 0; i < _objectives.Count; i++)
            {
                ObjectiveData o = _objectives[i];
                if(o.Objective == objective)
                {
                    o = SetObjectiveState(o, true);
                }
                if(!o.IsCompleted)
                {
                    completed = false;
                }
                _objectives[i] = o;
            }

            if(completed)
            {
                NotifyCompleted();
            }
        }
        /// <summary>
        /// A soft reset does nothing once the state is completed; a hard reset always clears every
        /// objective and raises OnReset. Neither kind changes _isCompleted.
        /// </summary>
        internal virtual void ResetState(bool isHardReset)
        {
            if(!isHardReset && _isCompleted)
            {
                return;
            }
            for (int i = 0; i < _objectives.Count; i++)
            {
                _objectives[i] = SetObjectiveState(_objectives[i], false);
            }
            if(OnReset != null)
            {
                OnReset();
            }
        }
        #endregion

        #region Protected
        /// <summary>
        /// Listeners receive the IState that GetComponent finds on this GameObject, and the flag is
        /// set only after they have run.
        /// </summary>
        protected virtual void NotifyCompleted()
        {
            if(OnCompleted != null)
            {
                OnCompleted(GetComponent<IState>());
            }
            _isCompleted = true;
        }
        #endregion
        #endregion
        #region Attributes
        System.Collections.Generic.List<ObjectiveData>                  _objectives;
        protected bool                                                  _isCompleted;
        #endregion
    }

}
