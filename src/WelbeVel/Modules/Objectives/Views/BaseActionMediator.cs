/*
 * StrangeIoC mediator that caches the IAction and ICompletable on its own GameObject in
 * PreRegister and listens for completion between OnRegister and OnRemove. It forwards trigger
 * states to the action through onAct, and onCompleted is an empty hook for subclasses.
 */
using strange.extensions.mediation.impl;
using System;
using UnityEngine;
using WelbeVel.Modules.Objectives.Config;

namespace WelbeVel.Modules.Objectives.Views
{
    public class BaseActionMediator : Mediator
    {
        /// <summary>
        /// The action that will be executed.
        /// </summary>
        private IAction _action;

        /// <summary>
        /// The completable.
        /// </summary>
        private ICompletable _completable;

        public override void PreRegister()
        {
            SetAction(GetComponent<IAction>());
            SetCompletable(GetComponent<ICompletable>());
        }

        public override void OnRegister()
        {
            // Relies on PreRegister having found an ICompletable on this GameObject; a null
            // completable throws here.
            _completable.OnCompleted += onCompleted;
        }

        public override void OnRemove()
        {
            _completable.OnCompleted -= onCompleted;
        }

        /// <summary>
        /// Sets the action.
        /// </summary>
        /// <param name="action">Action.</param>
        private void SetAction(IAction action)
        {
            _action = action;
        }

        /// <summary>
        /// Sets the completable.
        /// </summary>
        /// <param name="completable">Completable.</param>
        private void SetCompletable(ICompletable completable)
        {
            _completable = completable;
        }

        public virtual void onAct(TriggerState state)
        {
            // The action cached in PreRegister receives the state unchanged; no completion check
            // is made at this level.
            _action.Act(state);
        }

        public virtual void onCompleted()
        {
            
        }
    }
}
