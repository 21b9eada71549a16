using System;

namespace WelbeVel.Modules.Objectives.Config
{
    /// <summary>
    /// The kind of trigger that reached an objective.
    /// </summary>
    public enum TriggerState
    {
        Start,
    }

    /// <summary>
    /// Something that reports once it is done.
    /// </summary>
    public interface ICompletable
    {
        event Action OnCompleted;
    }

    /// <summary>
    /// A completable with a value of type T.
    /// </summary>
    public interface ICompletable<T>
    {
    }

    /// <summary>
    /// A goal inside a state: started by its first trigger, completed by its action.
    /// </summary>
    public interface IObjective
    {
        event Action<IObjective> OnStarted;

        event Action<IObjective> OnCompleted;
    }

    /// <summary>
    /// What an objective does when it is triggered.
    /// </summary>
    public interface IAction
    {
        event Action<object> OnAct;

        event Action OnReset;

        void Act(TriggerState state);

        void ResetAction();
    }

    /// <summary>
    /// What sets an objective's action off.
    /// </summary>
    public interface ITrigger
    {
        event Action<TriggerState> OnTrigger;
    }

    public interface IEnableState
    {
        void SetEnabledState(bool state);
    }

    /// <summary>
    /// Tells listeners to react, or to reset.
    /// </summary>
    public interface IActionReaction
    {
        event Action OnNotify;

        event Action OnReset;
    }

    /// <summary>
    /// A reaction that also tells when the mini-game switches state.
    /// </summary>
    public interface IStateReaction : IActionReaction
    {
        event Action OnSwitchState;
    }
}
