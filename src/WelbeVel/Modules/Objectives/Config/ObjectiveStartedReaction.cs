/*
 * Finds an IObjective, either on the assigned objective view or on this GameObject, and while
 * enabled listens for its OnStarted event. The started objective is passed to a virtual hook that
 * subclasses override to react.
 */
using UnityEngine;
using WelbeVel.Modules.Objectives.Config;

namespace WelbeVel.Modules.Objectives.Config
{
    public class ObjectiveStartedReaction : ActionReaction
    {
        [SerializeField, Header("The Objective View")]
        private GameObject _objectiveView;

        protected IObjective _objectiveCompleted;

        protected override void Awake()
        {
            // The two checks exclude each other, so exactly one lookup runs. If no IObjective is
            // found, the field stays null and OnEnable subscribes to nothing.
            if(_objectiveView != null)
            {
                _objectiveCompleted = _objectiveView.GetComponent<IObjective>();
            }

            if(_objectiveView == null)
            {
                _objectiveCompleted = GetComponent<IObjective>();
            }
        }

        protected override void OnEnable()
        {
            if(_objectiveCompleted != null)
            {
                _objectiveCompleted.OnStarted += onStartedObjective;
            }
        }

        protected override void OnDisable()
        {
            if (_objectiveCompleted != null)
            {
                _objectiveCompleted.OnStarted -= onStartedObjective;
            }
        }


        protected virtual void onStartedObjective(IObjective objective) { }
    }
}
