/*
 * Plays an animation when the watched objective starts. Awake lets the base resolve its references
 * first, then takes an IAnimation from the animation target.
 */
using UnityEngine;
using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.Objectives.Config
{
    public class ObjectiveStartedPlayAnimation : ObjectiveStartedReaction
    {

        private IAnimation _animaton;
        
        [SerializeField, Header("Animation Target")]
        private GameObject _animationTarget;

        [SerializeField, Header("Animation Time")]
        private float _animationTime = 1.0f;

        protected override void Awake()
        {
            base.Awake();

            if (_animationTarget != null)
            {
                _animaton = _animationTarget.GetComponent<IAnimation>();
            }
        }

        protected override void onStartedObjective(IObjective objective)
        {
            if (_animaton != null)
            {
                // Uses the duration set in the inspector, 1 second by default; if no IAnimation
                // was found, the start is ignored.
                _animaton.StartAnimation(_animationTime, 0.0f);
            }
        }

    }

}
