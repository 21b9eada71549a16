/*
 * Base component that raises OnNotify and OnReset for other reactions to extend, with an enabled
 * flag that can be read through IsEnabled.
 */
using UnityEngine;
using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.Objectives.Config
{
    public class ActionReaction : MonoBehaviour, IActionReaction
    {
        protected bool _isEnabled;

        [SerializeField, Header("Target Action")]
        protected GameObject Action;

        public event System.Action OnNotify;
        public event System.Action OnReset;

        public bool IsEnabled
        {
            get { return _isEnabled; }
        }

        protected virtual void Awake()
        {
            //We have to enable this object ones all actionRecations are called when they are only enabled. 
            _isEnabled = true;
        }

        protected virtual void OnEnable()
        {

        }

        protected virtual void OnDisable()
        {

        }

        protected virtual void onReset()
        {
            if (OnReset != null)
            {
                OnReset();
            }

            // Set after the OnReset listeners have run, so they still see the previous state.
            _isEnabled = true;
        }

        protected virtual void onNotify()
        {
            // With no subscribers the event is null, so this check avoids a
            // NullReferenceException.
            if (OnNotify != null)
            {
                OnNotify();
            }
        }

    }
}
