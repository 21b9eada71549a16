/*
 * Sets up the dependency bindings for a mini-game scene. The state, button, end and reset signals
 * are bound as singletons in every case. SubmitResultSignal, RemoveRootSignal and, when ads are
 * enabled, ShowAdsSignal are bound only when this is the first context created. Each mini-game
 * view is paired with its mediator, and this set includes the 2D trigger and timer action pairs.
 * The sprite, colour-code and buyable-items pairs, plus the analytics pair when analytics is
 * enabled, are bound only when this context is not the first.
 */
namespace WelbeVel.Modules.MiniGames.Config
{
    using strange.extensions.context.api;
    using strange.extensions.context.impl;
    using UnityEngine;
    using WelbeVel.Modules.Ads.Config;
    using WelbeVel.Modules.Analysis.Views;
    using WelbeVel.Modules.Common;
    using WelbeVel.Modules.Common.Config;
    using WelbeVel.Modules.Database.Views;
    using WelbeVel.Modules.MainMenu.Views;
    using WelbeVel.Modules.MiniGames.Controllers;
    using WelbeVel.Modules.MiniGames.Views;
    using WelbeVel.Modules.Objectives.Views;
    using WelbeVel.Modules.Database.Config;
    using Assets.PrinsesCastleStory.Scripts.Modules.Objectives.Views;
    using WelbeVel.Modules.Main.Config;

    public class BaseMiniGamesContext : SignalContext
    {
        public BaseMiniGamesContext(MonoBehaviour view) : base(view)
        {
        }

        public BaseMiniGamesContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
        {
        }

        protected override void mapBindings()
        {
            this.injectionBinder.Bind<ResetStateSignal>().ToSingleton();
            this.injectionBinder.Bind<SwitchStateSignal>().ToSingleton();
            this.injectionBinder.Bind<DisableButtonSignal>().ToSingleton();
            this.injectionBinder.Bind<EndMiniGameSignal>().ToSingleton();
            this.injectionBinder.Bind<ResetMiniGameSignal>().ToSingleton();
            // Context.firstContext holds the first context created, so these two signals get
            // singletons here only when this context is that one.
            if (Context.firstContext == this)
            {
                this.injectionBinder.Bind<SubmitResultSignal>().ToSingleton();
                this.injectionBinder.Bind<RemoveRootSignal>().ToSingleton();
            }
            // Once makes StartSignal run StartMiniGamesCommand a single time, after which the
            // binding is released.
            this.commandBinder.Bind<StartSignal>().To<StartMiniGamesCommand>().Once();
            this.mediationBinder.Bind<SwitchStateButtonView>().To<SwitchStateButtonMediator>();
            this.mediationBinder.Bind<EndMiniGameButtonView>().To<EndMiniGameButtonMediator>();
            this.mediationBinder.Bind<ResetMiniGameButtonView>().To<ResetMiniGameButtonMediator>();
            this.mediationBinder.Bind<BaseMiniGameView>().To<BaseMiniGameMediator>();
            this.mediationBinder.Bind<StateView>().To<StateMediator>();
            this.mediationBinder.Bind<Trigger2DView>().To<Trigger2DMediator>();
            this.mediationBinder.Bind<TimerActionView>().To<TimerActionMediator>();
            this.mediationBinder.Bind<BaseObjectiveView>().To<BaseObjectiveMediator>();
            this.mediationBinder.Bind<RemoveRootView>().To<RemoveRootMediator>();
            this.mediationBinder.Bind<Main.Views.CloseContextButtonView>().To<Main.Views.CloseContextButtonMediator>();
            
            if (Context.firstContext != this)
            {
                this.mediationBinder.Bind<SpriteView>().To<SpriteMediator>();
                this.mediationBinder.Bind<ColorCodeView>().To<ColorCodeMediator>();
                this.mediationBinder.Bind<BuyableItemsView>().To<BuyableItemsMediator>();
            }

            // Analytics mediation needs two things: this context must not be the first, and the
            // global analytics flag must be on.
            if (Context.firstContext != this)
            {
                if (Global.AnalyticsModuleEnabled)
                {
                    this.mediationBinder.Bind<SendAnalyticsEventView>().To<SendAnalyticsEventMediator>();
                }
            }
            // The ads signal follows the opposite rule to the analytics binding above: first
            // context only, and only with the ads flag on.
            if (Context.firstContext == this && Global.AdsModuleEnabled)
            {
                this.injectionBinder.Bind<ShowAdsSignal>().ToSingleton();
            }
        }
    }
}
