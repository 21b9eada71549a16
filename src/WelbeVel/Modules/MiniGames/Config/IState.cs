namespace WelbeVel.Modules.MiniGames.Config
{
    using System;

    /// <summary>
    /// One step of a mini-game; it completes when all its objectives are done.
    /// </summary>
    public interface IState
    {
        event Action<IState> OnCompleted;

        event Action OnReset;
    }

    /// <summary>
    /// A mini-game made of states.
    /// </summary>
    public interface IMiniGame
    {
        event Action OnSwitchState;
    }

    /// <summary>
    /// Enables (true) or disables (false) the buttons of one type.
    /// </summary>
    public class DisableButtonSignal : global::strange.extensions.signal.impl.Signal<ButtonTypes, bool>
    {
    }
}
