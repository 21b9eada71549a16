using System;
using UnityEngine;
using WelbeVel.Modules.Objectives.Config;

namespace WelbeVel.Modules.Objectives.Views
{
    /// <summary>
    /// Objective that runs its action when triggered, while it is enabled and not completed. It
    /// raises OnStarted on the first run and OnCompleted when its completable finishes.
    /// </summary>
    public class BaseObjectiveView : strange.extensions.mediation.impl.View, IEnableState, IObjective
    {
        /// <summary>
        /// The trigger of this objective. The trigger executes the action.
        /// </summary>
        private ITrigger _trigger;

        /// <summary>
        /// The action of this objective.
        /// </summary>
        private IAction _action;

        /// <summary>
        /// The completable.
        /// </summary>
        private ICompletable _completable;

        /// <summary>
        /// Indicates whether this objective is completed or not.
        /// </summary>
        private bool _isCompleted;

        /// <summary>
        /// A bool indicating whether this is enabled to receive inputs.
        /// </summary>
        private bool _isEnabled;

        /// <summary>
        /// A bool indicating whether this objective is already started or not.
        /// </summary>
        private bool _isStarted;

        /// <summary>
        /// Occurs when this instance has been completed.
        /// </summary>
        public event Action<IObjective> OnCompleted;

        /// <summary>
        /// Occurs when this instance has been started.
        /// </summary>
        public event Action<IObjective> OnStarted;

        /// <summary>
        /// Objectives start disabled, since _isEnabled defaults to false. SetEnabledState must be
        /// called before triggers take effect.
        /// </summary>
        public bool IsEnabled { get { return _isEnabled; } }

        #region LifeCycle

        internal virtual void Init()
        {

        }

        internal virtual void CleanUp()
        {
            if (_trigger != null)
            {
                _trigger.OnTrigger -= onTrigger;
            }

            if (_completable != null)
            {
                _completable.OnCompleted -= onCompleted;
            }
        }
        #endregion

        /// <summary>
        /// Sets the trigger.
        /// </summary>
        /// <param name="trigger">Trigger.</param>
        internal void SetTrigger(ITrigger trigger)
        {
            _trigger = trigger;
            // Subscribes immediately. Calling SetTrigger twice without CleanUp subscribes twice.
            _trigger.OnTrigger += onTrigger;
        }

        /// <summary>
        /// Sets the action.
        /// </summary>
        /// <param name="action">Action.</param>
        internal void SetAction(IAction action)
        {
            _action = action;
        }

        /// <summary>
        /// Sets the completable.
        /// </summary>
        /// <param name="completable">Completable.</param>
        internal void SetCompletable(ICompletable completable)
        {
            _completable = completable;
            // Subscribes immediately; CleanUp removes it.
            _completable.OnCompleted += onCompleted;
        }

        /// <summary>
        /// Triggers the state with the specified state.
        /// </summary>
        /// <param name="state">State.</param>
        internal void onTrigger(TriggerState state)
        {
            // Without an action, triggers are ignored and the objective never starts.
            if(_action == null) { return; }

            if(!_isCompleted && _isEnabled)
            {
                _action.Act(state);

                // OnStarted fires only once per objective, after the first accepted trigger. Reset
                // does not clear _isStarted, so it is not raised again after a reset.
                if(!_isStarted)
                {
                    _isStarted = true;
                    onStarted();
                }
            }
        }

        /// <summary>
        /// Resets this instance.
        /// </summary>
        internal void Reset(bool isHardReset)
        {
            // A soft reset keeps completed objectives completed. Incomplete ones are reset in both
            // cases.
            if (!isHardReset && _isCompleted) { return; }
            
            _isCompleted = false;

            if(_action != null)
            {
                _action.ResetAction();
            }
        }

        /// <summary>
        /// Sets the enabled state.
        /// </summary>
        /// <param name="state">If set to <c>true</c> state.</param>
        public virtual void SetEnabledState(bool state)
        {
            _isEnabled = state;
        }

        /// <summary>
        /// Ons the completed.
        /// </summary>
        protected virtual void onCompleted()
        {
            // Marked completed before listeners run, so triggers fired from a handler are ignored.
            _isCompleted = true;

            // The IObjective on this GameObject is passed, which may be this component or another
            // one implementing IObjective.
            if (OnCompleted != null) { OnCompleted(GetComponent<IObjective>()); }
        }

        protected virtual void onStarted()
        {
            if(OnStarted != null) { OnStarted(GetComponent<IObjective>()); }
        }
    }
}
