/*
 * Sets up the Strange context for the notifications module. The constructors pass the root view,
 * and optionally startup flags, to SignalContext. mapBindings wires StartSignal to
 * StartNotificationsCommand and maps each notification view type to its own mediator.
 */
using strange.extensions.command.impl;
using WelbeVel.Modules.Common.Config;
using UnityEngine;
using WelbeVel.Modules.Notifications.Controllers;
using WelbeVel.Modules.Notifications.Views;

namespace WelbeVel.Modules.Notifications.Config
{
    public class NotificationsContext : SignalContext
    {
        public NotificationsContext(MonoBehaviour view)
            : base(view)
        {
        }

        public NotificationsContext(MonoBehaviour view, strange.extensions.context.api.ContextStartupFlags flags)
            : base(view, flags)
        {
        }

        protected override void mapBindings()
        {
            commandBinder.Bind<StartSignal>().To<StartNotificationsCommand>();

            // When a bound view registers, Strange adds the mediator as a component on the same
            // GameObject, which is where BaseNotificationMediator.PreRegister looks for the view.
            mediationBinder.Bind<LevelUpNotificationView>().To<LevelUpNotificationMediator>();

            mediationBinder.Bind<QuitGameNotificationView>().To<QuitGameNotificationMediator>();

            mediationBinder.Bind<BuyItemView>().To<BuyItemMediator>();

            mediationBinder.Bind<NotEnoughMoneyView>().To<NotEnoughMoneyMediator>();

            mediationBinder.Bind<NotPassedRestrictionLevelView>().To<NotPassedRestrictionLevelMediator>();
        }
    }

}
