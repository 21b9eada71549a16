/*
 * Loads the scene named PersistantData additively, so the current scene stays loaded alongside it.
 */
using strange.extensions.command.impl;
using UnityEngine;

namespace WelbeVel.Modules.PersistantData.Controllers
{
    public class LoadPersistantDataCommand : Command
    {
        public override void Execute()
        {
            Application.LoadLevelAdditive("PersistantData");
        }
    }
}
