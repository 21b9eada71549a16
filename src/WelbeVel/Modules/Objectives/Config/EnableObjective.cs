/*
 * Switches an objective view on when the watched action completes. Awake lets the base resolve the
 * action, looks up an IEnableState on the objective view and stores it in the inherited
 * _objective, then applies the start state. SetEnabledState keeps its own flag and forwards the
 * state to that view.
 */
using UnityEngine;
using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.Objectives.Config
{
    public class EnableObjective : ObjectiveReaction, IEnableState
    {
        [Header("The Objective View"), SerializeField]
        private GameObject _objectiveView;

        /// <summary>
        /// Separate from the _isEnabled field in ActionReaction; IsEnabled here reports only this
        /// field.
        /// </summary>
        private bool _IsEnabled;
        
        [SerializeField]
        private bool _startEnabled;

        protected override void Awake()
        {
            base.Awake();

            if (_objectiveView != null)
            {

                _objective = _objectiveView.GetComponent<IEnableState>();
            }
            // The objective is always forced off first, then switched on if _startEnabled is set.
            SetEnabledState(false);

            if (_startEnabled)
            {
                SetEnabledState(true);   
            }
        }

        /// <summary>
        /// Replaces the base onCompleted, so completion turns the objective on instead of clearing
        /// ActionReaction's flag.
        /// </summary>
        protected override void onCompleted()
        {
            if(!_IsEnabled)
            {
                SetEnabledState(true);
            }
        }

        public bool IsEnabled
        {
            get { return _IsEnabled; }
        }

        public void SetEnabledState(bool state)
        {
            _IsEnabled = state;
            // Without an objective view only the state is kept.
            if (_objective != null)
            {
                _objective.SetEnabledState(state);
            }
        }
    }

}
