/*
 * Strange context for the main-menu module. mapBindings registers which signal runs which command
 * and which mediator attaches to each view type. Three signals are cross-context singletons, so
 * other contexts share the same instances. StartSignal runs StartMainMenuCommand once, while each
 * mini-game signal runs its own command every time it fires. The analytics mediator is bound only
 * when this is not the first context and the analytics module is enabled.
 */
using UnityEngine;
using strange.extensions.context.api;
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.MainMenu.Controllers;
using WelbeVel.Modules.MainMenu.Views;
using WelbeVel.Modules.Database.Views;
using WelbeVel.Modules.MiniGames.Controllers;
using WelbeVel.Modules.MiniGames.Config;
using WelbeVel.Modules.MiniGames.Views;
using WelbeVel.Modules.Settings.Views;
using WelbeVel.Modules.PersistantData.Views;
using WelbeVel.Modules.IAP.Views;
using WelbeVel.Modules.Analysis.Views;
using WelbeVel.Modules.Main.Config;

namespace WelbeVel.Modules.MainMenu.Config
{
    public class MainMenuContext : SignalContext
    {
        public MainMenuContext(MonoBehaviour view) : base(view)
        {
        }

        public MainMenuContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
        {
        }

        protected override void mapBindings()
        {
            Instantiation();

            // CrossContext makes these singletons visible to other contexts. A signal dispatched
            // in one context reaches the commands and mediators bound in another.
            injectionBinder.Bind<ReceivedResultSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<SubmitResultSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<RemoveRootSignal>().ToSingleton().CrossContext();

            // Once unbinds the command after its first run, so only the first StartSignal runs
            // StartMainMenuCommand.
            commandBinder.Bind<StartSignal>().To<StartMainMenuCommand>().Once();
            commandBinder.Bind<StartSpaMiniGameSignal>().To<StartSpaMiniGameCommand>();
            commandBinder.Bind<StartManicureMiniGameSignal>().To<StartManicureMiniGameCommand>();
            commandBinder.Bind<StartPedicureMiniGameSignal>().To<StartPedicureMiniGameCommand>();
            commandBinder.Bind<StartHairSalonMiniGameSignal>().To<StartHairSalonMiniGameCommand>();
            commandBinder.Bind<StartMakeupMiniGameSignal>().To<StartMakeupMiniGameCommand>();
            commandBinder.Bind<StartDressupMiniGameSignal>().To<StartDressupMiniGameCommand>();
            // A Result arriving through the shared ReceivedResultSignal runs ReceiveResultCommand.
            commandBinder.Bind<ReceivedResultSignal>().To<ReceiveResultCommand>();
            // Each mediation binding attaches its mediator when a view of that type registers with
            // this context.
            mediationBinder.Bind<SpaMiniGameButtonView>().To<SpaMiniGameButtonMediator>();
            mediationBinder.Bind<ManicureMiniGameButtonView>().To<ManicureMiniGameButtonMediator>();
            mediationBinder.Bind<PedicureMiniGameButtonView>().To<PedicureMiniGameButtonMediator>();
            mediationBinder.Bind<HairSalonMiniGameButtonView>().To<HairSalonMiniGameButtonMediator>();
            mediationBinder.Bind<MakeupMiniGameButtonView>().To<MakeupMiniGameButtonMediator>();
            mediationBinder.Bind<DressupMiniGameButtonView>().To<DressupMiniGameButtonMediator>();
            mediationBinder.Bind<ShowBoutiqueView>().To<ShowBoutiqueMediator>();

            mediationBinder.Bind<MiniGameResultView>().To<MiniGameResultMediator>();

            mediationBinder.Bind<ShowSettingsView>().To<ShowSettingsMediator>();
            mediationBinder.Bind<BaseGoldView>().To<BaseGoldMediator>();
            mediationBinder.Bind<ExperienceImageView>().To<ExperienceImageMediator>();
            mediationBinder.Bind<ChangeOptionView>().To<ChangeOptionMediator>();
            mediationBinder.Bind<ShowHideStoreView>().To<ShowHideStoreMediator>();


            // When this context is the first one created, the analytics mediator is not bound
            // here.
            if (firstContext != this)
            {
                if (WelbeVel.Modules.Common.Global.AnalyticsModuleEnabled)
                {
                    mediationBinder.Bind<SendAnalyticsEventView>().To<SendAnalyticsEventMediator>();
                }
            }
        }

        private void Instantiation()
        {

        }
    }
}
