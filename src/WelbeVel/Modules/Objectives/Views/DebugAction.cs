/*
 * Test action completed by any Act, mirroring its flag into the public Completed field.
 */
using UnityEngine;
using WelbeVel.Modules.Objectives.Config;

namespace WelbeVel.Modules.Objectives.Views
{
    public class DebugAction : BaseActionView
    {
        public bool Completed;

        public override void Act(TriggerState state)
        {
            // Set before base.Act, so the base method sees the action completed and returns at
            // once.
            _isCompleted = true;

            base.Act(state);

            SetCompleted();
        }

        public override void ResetAction()
        {
            base.ResetAction();

            SetCompleted();
        }

        private void SetCompleted()
        {
            Completed = _isCompleted;
        }
    }
}
