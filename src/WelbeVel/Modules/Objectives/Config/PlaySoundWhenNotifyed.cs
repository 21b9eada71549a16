/*
 * Plays a sound through an IAudioHandler taken from a configured target object each time the base
 * class notifies this component.
 */
using UnityEngine;
using WelbeVel.Modules.Settings.Config;

namespace WelbeVel.Modules.Objectives.Config
{
    public class PlaySoundWhenNotifyed : NotifyedObject
    {
        /// <summary>
        /// The object holding AudioSource component
        /// </summary>
        [SerializeField, Header("The target who plays the sound effect")]
        private GameObject _audioHandlerTarget;

        private IAudioHandler _audioHandler;

        protected override void Awake()
        {
            // Runs the base class setup before looking up the handler.
            base.Awake();

            // Without a target the handler stays null, and notifications play nothing.
            if(_audioHandlerTarget != null)
            {
                _audioHandler = _audioHandlerTarget.GetComponent<IAudioHandler>();
            }
        }

        protected override void onNotify()
        {
            if (_audioHandler != null)
            {
                _audioHandler.Play();
            }
        }
    }
}
