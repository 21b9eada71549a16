using UnityEngine;
using strange.extensions.command.impl;

namespace WelbeVel.Modules.MainMenu.Controllers
{
    public class LoadMainMenuCommand : Command
    {
        public override void Execute()
        {
            // Loads the MainMenu scene on top of the scenes already loaded.
            Application.LoadLevelAdditive("MainMenu");
        }
    }

    /// <summary>
    /// Bound to the main menu's StartSignal; the menu needs no start work.
    /// </summary>
    public class StartMainMenuCommand : Command
    {
        public override void Execute()
        {
        }
    }
}
