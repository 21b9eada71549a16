/*
 * Sets up the dependency bindings for a dress-up mini-game scene. The state, button, end and reset
 * signals are bound as singletons in every case. SubmitResultSignal, RemoveRootSignal and, when
 * ads are enabled, ShowAdsSignal are bound only when this is the first context created. Each view
 * is paired with its mediator, with trigger-button and button-action pairs in place of 2D trigger
 * and timer pairs. The sprite, colour-code and buyable-items pairs, plus the analytics pair when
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
    using WelbeVel.Modules.Database.Config;
    using WelbeVel.Modules.Database.Views;
    using WelbeVel.Modules.MainMenu.Views;
    using WelbeVel.Modules.MiniGames.Controllers;
    using WelbeVel.Modules.MiniGames.Views;
    using WelbeVel.Modules.Objectives.Views;
    using Assets.PrinsesCastleStory.Scripts.Modules.Objectives.Views;
    using WelbeVel.Modules.Main.Config;

    public class DressupMiniGamesContext : SignalContext
    {
        public DressupMiniGamesContext(MonoBehaviour view) : base(view)
        {
        }

        public DressupMiniGamesContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
        {
        }

        protected override void mapBindings()
        {
            this.injectionBinder.Bind<ResetStateSignal>().ToSingleton();
            this.injectionBinder.Bind<SwitchStateSignal>().ToSingleton();
            this.injectionBinder.Bind<DisableButtonSignal>().ToSingleton();
            this.injectionBinder.Bind<EndMiniGameSignal>().ToSingleton();
            this.injectionBinder.Bind<ResetMiniGameSignal>().ToSingleton();
            // Context.firstContext holds the first context created, so the result and root-removal
            // signals get singletons only in that context.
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
            // These two pairs, together with ButtonAction below, are what distinguish dress-up
            // scenes: buttons take the place of 2D triggers and timers.
            this.mediationBinder.Bind<TriggerButtonView>().To<TriggerButtonMediator>();
            this.mediationBinder.Bind<ButtonActionView>().To<ButtonActionMediator>();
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
            if (Context.firstContext == this && Global.AdsModuleEnabled)
            {
                this.injectionBinder.Bind<ShowAdsSignal>().ToSingleton();
            }
        }
    }
}
