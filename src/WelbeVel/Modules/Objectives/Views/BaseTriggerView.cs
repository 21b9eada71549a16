using System;
using UnityEngine;
using WelbeVel.Modules.Objectives.Config;

namespace WelbeVel.Modules.Objectives.Views
{
    /// <summary>
    /// Raises OnTrigger with the given state to every subscriber.
    /// </summary>
    public class BaseTriggerView : strange.extensions.mediation.impl.View, ITrigger
    {
        /// <summary>
        /// Occurs when the trigger is triggered.
        /// </summary>
        public event Action<TriggerState> OnTrigger;

        /// <summary>
        /// Trigger with the specified state.
        /// </summary>
        /// <param name="state">State.</param>
        public virtual void Trigger(TriggerState state)
        {
            if(OnTrigger != null) { OnTrigger(state); }
        }
    }
}
