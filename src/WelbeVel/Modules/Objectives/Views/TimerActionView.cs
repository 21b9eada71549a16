/*
 * Completes an objective a set time after it is acted on. Act starts a coroutine that waits _time
 * seconds and then marks completion and raises it. ResetAction stops a running wait before the
 * base reset.
 */
using System.Collections;
using UnityEngine;
using WelbeVel.Modules.Objectives.Config;
using WelbeVel.Modules.Objectives.Views;

namespace Assets.PrinsesCastleStory.Scripts.Modules.Objectives.Views
{
    /// <summary>
    /// Once acted on, completes after its time; acting again while it runs does nothing, and a
    /// reset stops it.
    /// </summary>
    public class TimerActionView : BaseActionView
    {
        [Header("Time to complete")]
        [SerializeField]
        private float _time = 1.0f;

        /// <summary>
        /// Kept so that StopCoroutine stops this exact run. It is non-null while a wait is running,
        /// which makes Act ignore repeated calls.
        /// </summary>
        private IEnumerator _timer;

        public override void Act(TriggerState state)
        {
            if (_isCompleted || _timer != null)
            {
                return;
            }

            base.Act(state);
            onAct(state);

            _timer = Timer();
            StartCoroutine(_timer);
        }

        public override void ResetAction()
        {
            if (_timer != null)
            {
                StopCoroutine(_timer);
                _timer = null;
            }

            base.ResetAction();
        }

        private IEnumerator Timer()
        {
            yield return new WaitForSeconds(_time);

            // Cleared before completing, so the finished run is no longer seen as running.
            _timer = null;
            _isCompleted = true;
            onCompleted();
        }
    }

    public class TimerActionMediator : BaseActionMediator
    {
    }
}
