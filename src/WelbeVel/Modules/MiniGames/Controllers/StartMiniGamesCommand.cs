/*
 * A StrangeIoC command whose Execute is empty, so dispatching it changes nothing.
 */
namespace WelbeVel.Modules.MiniGames.Controllers
{
    using UnityEngine;

    public class StartMiniGamesCommand : global::strange.extensions.command.impl.Command
    {
        #region Methods
        public override void Execute()
        {
        }
        #endregion
    }
}
