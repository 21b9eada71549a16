/*
 * Test trigger that, when enabled, fires TriggerState.Start each frame the configured key (T by
 * default) is released.
 */
using UnityEngine;
using WelbeVel.Modules.Objectives.Config;

namespace WelbeVel.Modules.Objectives.Views
{
    public class DebugTrigger : BaseTriggerView
    {
        public bool CanRespondOnKeyInput;

        public KeyCode KeyCode = KeyCode.T;

        public override void Trigger(TriggerState state)
        {
            base.Trigger(state);
        }

        private void Update()
        {
            // Polled every frame; with the flag off, key input is ignored.
            if (!CanRespondOnKeyInput) { return; }

            if(Input.GetKeyUp(KeyCode))
            {
                Trigger(TriggerState.Start);
            }
        }
    }
}
