/*
 * Base reaction that reads ICompletable and IAction from the Action GameObject in Awake. While
 * enabled, it routes their OnCompleted, OnAct and OnReset events to overridable handlers.
 * Completion clears the enabled flag; a reset goes to ActionReaction.onReset, which raises OnReset
 * and sets the flag back to true.
 */
using UnityEngine;
using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.Objectives.Config
{
    public class ObjectiveReaction : ActionReaction
    {
        protected ICompletable _completable;

        protected IAction _action;

        protected IEnableState _objective;

        protected override void Awake()
        {
            // With no Action assigned, both fields stay null and OnEnable subscribes nothing.
            if (Action != null)
            {
                _completable = Action.GetComponent<ICompletable>();

                _action = Action.GetComponent<IAction>();
            }
        }

        protected override void OnEnable()
        {
            if (_completable != null)
            {
                _completable.OnCompleted += onCompleted;
            }

            if (_action != null)
            {
                _action.OnAct += onAct;
                _action.OnReset += onReset;
            }

        }

        protected override void OnDisable()
        {
            if (_completable != null)
            {
                _completable.OnCompleted -= onCompleted;
            }

            if (_action != null)
            {
                _action.OnAct -= onAct;
                _action.OnReset -= onReset;
            }
        }

        protected virtual void onCompleted()
        {
            _isEnabled = false;
        }

        /// <summary>
        /// Empty by default; receives the parameter passed by the action's OnAct.
        /// </summary>
        protected virtual void onAct(object parameter)
        {

        }
    }

}
