/*
 * Starts a mini-game by loading, additively, the scene whose name is the text of a MiniGameName
 * value. Each subclass fixes one value, so StartHairSalonMiniGameCommand loads "HairSalon".
 */
using UnityEngine;
using strange.extensions.command.impl;
using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.MainMenu.Controllers
{
    /// <summary>
    /// Loads the scene named after its mini-game on top of the main menu.
    /// </summary>
    public abstract class StartMiniGameCommand : Command
    {
        /// <summary>
        /// Its ToString text must equal the name of a scene included in the build, or no scene is
        /// loaded.
        /// </summary>
        protected abstract MiniGameName MiniGame { get; }

        public override void Execute()
        {
            // The additive load keeps the main menu and its contexts in place beneath the
            // mini-game.
            Application.LoadLevelAdditive(MiniGame.ToString());
        }
    }

    public class StartSpaMiniGameCommand : StartMiniGameCommand
    {
        protected override MiniGameName MiniGame { get { return MiniGameName.Spa; } }
    }

    public class StartManicureMiniGameCommand : StartMiniGameCommand
    {
        protected override MiniGameName MiniGame { get { return MiniGameName.Manicure; } }
    }

    public class StartPedicureMiniGameCommand : StartMiniGameCommand
    {
        protected override MiniGameName MiniGame { get { return MiniGameName.Pedicure; } }
    }

    public class StartHairSalonMiniGameCommand : StartMiniGameCommand
    {
        protected override MiniGameName MiniGame { get { return MiniGameName.HairSalon; } }
    }

    public class StartMakeupMiniGameCommand : StartMiniGameCommand
    {
        protected override MiniGameName MiniGame { get { return MiniGameName.Makeup; } }
    }

    public class StartDressupMiniGameCommand : StartMiniGameCommand
    {
        protected override MiniGameName MiniGame { get { return MiniGameName.Dressup; } }
    }
}
