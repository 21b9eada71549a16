/*
 * Turns the completion of the watched objective into ActionReaction's OnNotify event.
 */
using UnityEngine;
using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.Objectives.Config
{
    public class NotifyUserObjectiveFinished : ObjectiveCompletedReaction
    {
        protected override void onCompletedObjective(IObjective objective)
        {
            onNotify();
        }
    }

}
