/*
 * Declares the mini-game signals. SwitchStateSignal carries a state index, ResetStateSignal a
 * flag, SubmitResultSignal a finished Result, and the reset and end signals carry no data.
 */
namespace WelbeVel.Modules.MiniGames.Config
{
    using strange.extensions.signal.impl;

    public class SwitchStateSignal : Signal<int>
    {
        public SwitchStateSignal()
        {
        }
    }

    public class ResetStateSignal : Signal<bool>
    {
        public ResetStateSignal()
        {
        }
    }

    public class SubmitResultSignal : Signal<Result>
    {
        public SubmitResultSignal()
        {
        }
    }

    public class ResetMiniGameSignal : Signal
    {
        public ResetMiniGameSignal()
        {
        }
    }

    public class EndMiniGameSignal : Signal
    {
        public EndMiniGameSignal()
        {
        }
    }
}
