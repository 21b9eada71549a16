/*
 * Caches the ITrigger on its GameObject before registration and subscribes to its OnTrigger while
 * registered. Each TriggerState goes to an empty virtual hook for subclasses.
 */
using UnityEngine;
using WelbeVel.Modules.Objectives.Config;

namespace WelbeVel.Modules.Objectives.Views
{
    public class BaseTriggerMediator : strange.extensions.mediation.impl.Mediator
    {
        private ITrigger _trigger;

        public override void PreRegister()
        {
            SetTrigger(GetComponent<ITrigger>());
        }

        public override void OnRegister()
        {
            // Needs an ITrigger on this GameObject, or this line throws.
            _trigger.OnTrigger += onTrigger;
        }

        public override void OnRemove()
        {
            _trigger.OnTrigger -= onTrigger;
        }

        private void SetTrigger(ITrigger trigger)
        {
            _trigger = trigger;
        }

        protected virtual void onTrigger(TriggerState state) { }
    }
}
