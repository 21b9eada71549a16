/*
 * Base listener for an IActionReaction. Awake takes the reaction from the notify target, or from
 * this object when the target is unset or lacks one. The enable and disable callbacks add and
 * remove the onNotify and onReset handlers, which subclasses override.
 */
using UnityEngine;

namespace WelbeVel.Modules.Objectives.Config
{
    public class NotifyedObject : MonoBehaviour
    {

        [SerializeField, Header("The target wich will notify this class")]
        protected GameObject _notifyTarget;

        protected IActionReaction _actionReaction;

        protected virtual void Awake()
        {
            if (_notifyTarget != null)
            {
                _actionReaction = _notifyTarget.GetComponent<IActionReaction>();
            }

            if (_actionReaction == null)
            {
                _actionReaction = GetComponent<IActionReaction>();
            }
        }

        /// <summary>
        /// Awake runs before the first OnEnable, so the reaction is already resolved when the
        /// handlers are added.
        /// </summary>
        protected virtual void OnEnable()
        {
            if (_actionReaction != null)
            {
                _actionReaction.OnNotify += onNotify;
            }

            if (_actionReaction != null)
            {
                _actionReaction.OnReset += onReset;
            }

        }

        protected virtual void OnDisable()
        {
            if (_actionReaction != null)
            {
                _actionReaction.OnNotify -= onNotify ;
            }

            if (_actionReaction != null)
            {
                _actionReaction.OnReset -= onReset;
            }
        }
        
        protected virtual void onNotify()
        {
            Debug.Log("!");
        }

        protected virtual void onReset()
        {

        }
    }

}
