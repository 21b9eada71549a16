/*
 * Connects an IState on this GameObject and a mini game found on Action to the reaction base.
 * State completion is forwarded to onNotify, and the mini game's switch-state event is raised
 * again as this component's own OnSwitchState. Handlers are added in OnEnable and removed in
 * OnDisable, so the lookups in Awake must run first.
 */
using System;
using UnityEngine;
using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.Objectives.Config
{
    public class StateReaction : ActionReaction, IStateReaction
    {
        private IMiniGame _miniGame;

        private IState _state;

        public event Action OnSwitchState;

        protected override void Awake()
        {
            _state = GetComponent<IState>();

            // GetComponent is only called when Action is set; otherwise no mini game is wired.
            if(Action != null)
            {
                _miniGame = Action.GetComponent<IMiniGame>();
            }
        }

        protected override void OnEnable()
        {
            if(_state != null)
            {
                _state.OnCompleted += onCompleted;
                _state.OnReset += onReset;
            }

            if(_miniGame != null)
            {
                _miniGame.OnSwitchState += onSwitchState;
            }
        }
        protected override void OnDisable()
        {
            if (_state != null)
            {
                _state.OnCompleted -= onCompleted;
                _state.OnReset -= onReset;
            }

            if (_miniGame != null)
            {
                _miniGame.OnSwitchState -= onSwitchState;
            }
        }


        protected virtual void onCompleted(IState state) { onNotify(); }

        protected virtual void onSwitchState() { if (OnSwitchState != null) { OnSwitchState(); } }
    }
}
