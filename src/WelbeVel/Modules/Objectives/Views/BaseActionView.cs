using System;
using UnityEngine;
using WelbeVel.Modules.Objectives.Config;

namespace WelbeVel.Modules.Objectives.Views
{
    /// <summary>
    /// Base for actions that report completion and can be reset. Subclasses set _isCompleted and
    /// raise events.
    /// </summary>
    public class BaseActionView : strange.extensions.mediation.impl.View, IAction, ICompletable
    {
        /// <summary>
        /// A bool indicating whether the action has been executed.
        /// </summary>
        [SerializeField]
        protected bool _isCompleted;

        /// <summary>
        /// Occurs when the action has been executed.
        /// </summary>
        public event Action OnCompleted;

        /// <summary>
        /// Occurs when the action should be executed.
        /// </summary>
        public event Action<object> OnAct;

        /// <summary>
        /// Occurs when the action should be reset.
        /// </summary>
        public event Action OnReset;

        /// <summary>
        /// Act the specfied state.
        /// </summary>
        /// <param name="state">State.</param>
        public virtual void Act(TriggerState state)
        {
            // Completed actions ignore further Act calls. Overrides that call base after doing
            // their own work are not blocked by this.
            if (_isCompleted)
            {
                return;
            }
        }

        /// <summary>
        /// Resets the action.
        /// </summary>
        public virtual void ResetAction()
        {
            // Completion is cleared before OnReset fires, so listeners see the action as
            // incomplete.
            _isCompleted = false;

            if(OnReset != null) { OnReset(); }
        }

        protected virtual void onCompleted()
        {
            if (OnCompleted != null) { OnCompleted(); }
        }

        protected virtual void onAct(object parameter)
        {
            if(OnAct != null) { OnAct(parameter); }
        }
    }
}
