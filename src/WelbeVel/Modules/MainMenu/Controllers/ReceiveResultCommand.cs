using UnityEngine;
using strange.extensions.command.impl;
using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.MainMenu.Controllers
{
    /// <summary>
    /// Records a result that reached the main menu; the result screen has already shown it.
    /// </summary>
    public class ReceiveResultCommand : Command
    {
        [Inject]
        public Result Result { get; set; }

        public override void Execute()
        {
            Debug.Log("Result of " + Result.Name + ": " + Result.CompletedStates + " of " + Result.TotalStates + " states");
        }
    }
}
