/*
 * Context for the manicure mini-game that keeps every binding of BaseMiniGamesContext unchanged.
 * mapBindings only calls the base version, so manicure-specific bindings would go after that call.
 */
namespace WelbeVel.Modules.MiniGames.Config
{
    using strange.extensions.context.api;
    using strange.extensions.context.impl;
    using UnityEngine;
    using WelbeVel.Modules.Ads.Config;
    using WelbeVel.Modules.Analysis.Views;
    using WelbeVel.Modules.Common.Config;
    using WelbeVel.Modules.Database.Views;
    using WelbeVel.Modules.MainMenu.Views;
    using WelbeVel.Modules.MiniGames.Controllers;
    using WelbeVel.Modules.MiniGames.Views;
    using WelbeVel.Modules.Objectives.Views;
    using WelbeVel.Modules.Database.Config;

    public class ManicureContext : BaseMiniGamesContext
    {
        public ManicureContext(MonoBehaviour view) : base(view)
        {
        }

        public ManicureContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
        {
        }

        protected override void mapBindings()
        {
            // Calling the base first puts the shared signals and mediators in place before
            // anything added below.
            base.mapBindings();
        }
    }
}
