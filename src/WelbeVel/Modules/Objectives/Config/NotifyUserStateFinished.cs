/*
 * Reacts to a completed state by calling its inherited onNotify.
 */
using UnityEngine;
using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.Objectives.Config
{
    public class NotifyUserStateFinished : StateReaction
    {
        protected override void onCompleted(IState state)
        {
            onNotify();
        }
    }
}
