/*
 * When executed, dispatches the injected LoadMainMenuSignal, passing control to whatever listens
 * for it.
 */
using UnityEngine;
using strange.extensions.command.impl;
using WelbeVel.Modules.MainMenu.Config;

namespace WelbeVel.Modules.Main.Controller
{
    public class StartGameCommand : Command
    {
        [Inject]
        public LoadMainMenuSignal LoadMainMenuSignal { get; set; }

        public override void Execute()
        {
            LoadMainMenuSignal.Dispatch();
        }
    }
}
