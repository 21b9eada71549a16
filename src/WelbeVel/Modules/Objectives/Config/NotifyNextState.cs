/*
 * Shows a next-state button and plays an optional sound when the watched action reaction notifies,
 * and hides the button again when it is clicked. Awake resolves the sound target, the state
 * reaction and the button. OnEnable and OnDisable add and remove the state-switch and click
 * handlers on top of the base notify and reset subscriptions. The state reaction comes from the
 * notify target, or from this object if the target has none.
 */
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Modules.Settings.Config;

namespace WelbeVel.Modules.Objectives.Config
{
    public class NotifyNextState : NotifyedObject
    {
        private IAudioHandler _audioHandler;

        private IStateReaction _stateReaction;

        private Button _button;

        [SerializeField, Header("Next State Button")]
        private GameObject _NextStateButton;

        [Header("Play Sound Effect"), SerializeField]
        private GameObject _playSoundEffectTarget;

        protected override void Awake()
        {
            base.Awake();

            if (_playSoundEffectTarget != null)
            {
                _audioHandler = _playSoundEffectTarget.GetComponent<IAudioHandler>(); 
            }

            if (_notifyTarget != null)
            {
                _stateReaction = _notifyTarget.GetComponent<IStateReaction>();    
            }
            
            // Also falls back to this GameObject when _notifyTarget is set but has no
            // IStateReaction.
            if (_stateReaction == null)
            {
                _stateReaction = GetComponent<IStateReaction>();
            }

            if (_NextStateButton != null)
            {
                _button = _NextStateButton.GetComponent<Button>();
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (_stateReaction != null)
            {
                _stateReaction.OnSwitchState += onSwitchState;   
            }

            if (_button != null)
            {
                _button.onClick.AddListener(onClick);
            }
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            if (_stateReaction != null)
            {
                _stateReaction.OnSwitchState -= onSwitchState;
            }

            if (_button != null)
            {
                _button.onClick.RemoveListener(onClick);
            }
        }

        /// <summary>
        /// Replaces the base handler, so nothing is logged; the button and the sound are each
        /// optional.
        /// </summary>
        protected override void onNotify()
        {
            if (_NextStateButton != null)
            {
                _NextStateButton.SetActive(true);
            }

            if(_audioHandler != null)
            {
                _audioHandler.Play();
            }
        }

        /// <summary>
        /// Only hides the button; OnEnable attaches this handler only when Awake found a Button
        /// component.
        /// </summary>
        void onClick()
        {
            if (_NextStateButton != null)
            {
                _NextStateButton.SetActive(false);
            }
        }

        protected override void onReset()
        {
            ResetState();
        }

        private void onSwitchState()
        {
            ResetState();
        }

        private void ResetState()
        {

        }
        
    }

}
