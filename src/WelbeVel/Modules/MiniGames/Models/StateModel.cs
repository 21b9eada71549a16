/*
 * Shows or hides an optional inspector-assigned object that marks a completed state. When none is
 * assigned, SwitchState does nothing.
 */
namespace WelbeVel.Modules.MiniGames.Models
{
    using System;
    using UnityEngine;

    [Serializable]
    public class StateModel
    {
        [Header("State Completed Object")]
        [SerializeField]
        private GameObject _stateCompleteObject;

        public void SwitchState(bool state)
        {
            if (this._stateCompleteObject != null)
            {
                this._stateCompleteObject.SetActive(state);
            }
        }
    }
}
