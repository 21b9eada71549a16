using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace WelbeVel.Modules.Objectives.Config
{
    /// <summary>
    /// Plays a particle system when notified, optionally at the touch point, with a custom scale or
    /// after a delay.
    /// </summary>
    [AddComponentMenu("WelbeVel/Objectives/Play Effect When Notifyed")]
    public class PlayEffectWhenNotifyed : NotifyedObject
    {
        /// <summary>
        /// Particle system that will be played.
        /// </summary>
        [SerializeField, Header("Notify Effect")]
        private ParticleSystem _particleSystem;

        /// <summary>
        /// Play effect at touch location
        /// </summary>
        [Header("Play Effect at touch location"), SerializeField]
        private bool _playEffectAtTouch;

        /// <summary>
        /// Delay the effect.
        /// </summary>
        [Header("Delay the effect, if 0 delay will be ignored"), SerializeField]
        private float _delay;

        /// <summary>
        /// Scale of the particle systen. If 0.0.0 it will be ignored.
        /// </summary>
        [SerializeField, Header("Custom Scale of the effect, if 0.0.0 scale will be ignored")]
        private Vector3 _scale = Vector3.zero;

        /// <summary>
        /// Indicates whether a particle system is playing already or not.
        /// </summary>
        private bool _isPlaying;

        /// <summary>
        /// The start location of the particle system. 
        /// </summary>
        private Vector3 _startLocation = Vector3.zero;

        protected override void onNotify()
        {
            if (_particleSystem == null) { return; }

            // The current local position is read before any move, so it holds the position from
            // before this notification.
            _startLocation = _particleSystem.transform.localPosition;

            if(_playEffectAtTouch)
            {
                // Input.mousePosition keeps z at 0, so the point is taken at the camera's near
                // plane. z is then zeroed to place the effect on the 2D plane.
                var position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                position.z = 0;

                SetLocation(position);
            }

            // A zero vector means "keep the existing scale". A scale such as (0, 1, 1) is still
            // applied.
            if(_scale != Vector3.zero)
            {
                SetScale();
            }

            StartEffect();
        }

        /// <summary>
        /// With a positive delay the coroutine plays the effect later; otherwise it plays at once.
        /// _isPlaying stops it from replaying while it still plays.
        /// </summary>
        private void StartEffect()
        {
            _isPlaying = _particleSystem.isPlaying;

            if(_delay > 0)
            {
                StartCoroutine(Delay());
            }

            if(_delay <= 0 && !_isPlaying)
            {
                PlayEffect();
            }
        }

        /// <summary>
        /// Plays the particle system.
        /// </summary>
        private void PlayEffect()
        {
            // Set at once, so a delayed play that is still waiting does not play it again.
            _isPlaying = true;

            if (_particleSystem != null) { _particleSystem.Play(true); }
        }

        /// <summary>
        /// Sets the particle system location.
        /// </summary>
        /// <param name="location">Location.</param>
        private void SetLocation(Vector3 location)
        {
            if (_particleSystem == null) { return; }

            _particleSystem.transform.localPosition = location;
        }

        /// <summary>
        /// Sets the particle system scale.
        /// </summary>
        private void SetScale()
        {
            if (_particleSystem == null) { return; }

            _particleSystem.transform.localScale = _scale;
        }

        /// <summary>
        /// Accumulates frame time until the delay has passed. For example, with a 0.5 s delay at 60
        /// fps, the effect plays on about the 30th frame.
        /// </summary>
        private IEnumerator Delay()
        {
            float counter = 0;

            while(counter < _delay)
            {
                counter += Time.deltaTime;

                if(counter >= _delay && !_isPlaying)
                {
                    PlayEffect();
                }

                yield return null;
            }

            StopCoroutine(Delay());
        }
    }
}
