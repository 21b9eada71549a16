using UnityEngine;
using strange.extensions.command.impl;

namespace WelbeVel.Modules.Settings.Controllers
{
    public class LoadSettingsCommand : Command
    {
        public override void Execute()
        {
            // Loads the Settings scene on top of the scenes already loaded.
            Application.LoadLevelAdditive("Settings");
        }
    }
}
