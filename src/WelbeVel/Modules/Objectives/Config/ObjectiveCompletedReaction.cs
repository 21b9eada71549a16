/*
 * While enabled, listens for OnCompleted on an IObjective and passes the objective to
 * onCompletedObjective, which subclasses override; the default only logs.
 */
using UnityEngine;
using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.Objectives.Config
{
    public class ObjectiveCompletedReaction : ActionReaction
    {
        [Header("The Objective View"), SerializeField]
        private GameObject _objectiveView;

        protected IObjective _objectiveCompleted;

        protected override void Awake()
        {
            if (_objectiveView != null)
            {
                _objectiveCompleted = _objectiveView.GetComponent<IObjective>();    
            }

            // Looks on this object only when no objective view is assigned; an assigned view
            // without an IObjective leaves the field null, and nothing is subscribed.
            if (_objectiveView == null)
            {
                _objectiveCompleted = GetComponent<IObjective>();
            }
        }

        /// <summary>
        /// Subscribes only if Awake found an objective.
        /// </summary>
        protected override void OnEnable()
        {
            if (_objectiveCompleted != null)
            {
                _objectiveCompleted.OnCompleted += onCompletedObjective;
            }
        }

        protected override void OnDisable()
        {
            if (_objectiveCompleted != null)
            {
                _objectiveCompleted.OnCompleted -= onCompletedObjective;
            }
        }

        protected virtual void onCompletedObjective(IObjective objective)
        {
            Debug.Log("@ObjectiveReaction - onCompletedObjective");
        }
    }
}
