/*
 * The Strange IoC context for the main scene. It binds a set of signals as cross-context
 * singletons, so child module contexts inject the same instances. It maps each module's load
 * signal to the command that brings that module in. It also binds the main scene's views to their
 * mediators. The DEBUGGING and analytics flags in Global decide which extra bindings exist.
 */
using WelbeVel.Modules.Settings.Config;
using WelbeVel.Modules.Common;

using strange.extensions.context.api;
using strange.extensions.context.impl;

using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.MainMenu.Config;
using WelbeVel.Modules.Notifications.Config;
using WelbeVel.Modules.Database.Config;
using WelbeVel.Modules.PersistantData.Config;
using WelbeVel.Modules.Ads.Config;
using WelbeVel.Modules.Analysis.Config;
using WelbeVel.Modules.IAP.Config;


namespace WelbeVel.Modules.Main.Config
{
	using Controllers;
	using Debugging.Controllers;
	using Views;
	
	public class MainContext : SignalContext
	{
		public MainContext(UnityEngine.MonoBehaviour view) : base(view){}
		
		public MainContext(UnityEngine.MonoBehaviour view, ContextStartupFlags flags) : base(view, flags){}
		
		protected override void mapBindings()
		{
			Instantiation();
			
			// ------------- SIGNALS -------------
			injectionBinder.Bind<SendEventAnalyticsSignal>().ToSingleton().CrossContext();
			// CrossContext places these singletons in the shared injector. Other contexts then
			// receive the same signal objects rather than new ones.
			injectionBinder.Bind<ShowNotificationSignal>().ToSingleton().CrossContext();			
			injectionBinder.Bind<EnableNotificationsSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<ShowNotificationWithConfigurationSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<ReportItemBoughtSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<SetConfigurations>().ToSingleton().CrossContext();
			injectionBinder.Bind<ToggleEffectSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<PassMiniGameNameSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<PassOptionTypeSignal>().ToSingleton().CrossContext();
			
			// main commands
			commandBinder.Bind<StartSignal>().To<StartMainCommand>().Once();
			
			// load modules support
			commandBinder.Bind<LoadNotificationSignal>().To<Notifications.Controllers.LoadNotificationsCommand>();
			// These load bindings lack Once, so dispatching the same signal again runs its command
			// again.
			commandBinder.Bind<LoadSettingsSignal>().To<Settings.Controllers.LoadSettingsCommand>();
			commandBinder.Bind<LoadDatabaseSignal>().To<Database.Controllers.LoadDatabaseCommand>();
			commandBinder.Bind<LoadPersistantDataSignal>().To<PersistantData.Controllers.LoadPersistantDataCommand>();
			commandBinder.Bind<LoadAdsSignal>().To<Ads.Controllers.LoadAdsCommand>();
			commandBinder.Bind<LoadAnalyticsSignal>().To<Analysis.Controllers.LoadAnalyticsCommand>();
			// LoadIAPCommand adds the "IAP" scene additively.
			commandBinder.Bind<LoadIAPSignal>().To<IAP.Controllers.LoadIAPCommand>();
			
			// Exactly one of the next two bindings applies. With DEBUGGING on, LoadModulesCommand
			// and then LoadDebuggingCommand run in sequence. Once removes the binding after its
			// first dispatch, so dispatching LoadModulesSignal again does nothing.
			if(Global.DEBUGGING)
				commandBinder.Bind<LoadModulesSignal>().To<LoadModulesCommand>().To<LoadDebuggingCommand>().Once();
			
			if(!Global.DEBUGGING)
				commandBinder.Bind<LoadModulesSignal>().To<LoadModulesCommand>().Once();

			commandBinder.Bind<StartGameSignal>().To<Controller.StartGameCommand>();
			
			commandBinder.Bind<LoadMainMenuSignal>().To< MainMenu.Controllers.LoadMainMenuCommand >();
			
			mediationBinder.Bind<Views.StartGameButtonView>().To<Views.StartGameButtonMediator>();
			mediationBinder.Bind<Views.QuitGameView>().To<Views.QuitGameMediator>();
			
			mediationBinder.Bind<LoadDatabaseView>().To<LoadDatabaseMediator>();
			mediationBinder.Bind<Views.EffectHandlerView>().To<Views.EffectHandlerMediator>();
			
			// Without the analytics flag, SendAnalyticsEventView gets no mediator in this context.
			if(Global.AnalyticsModuleEnabled)
				mediationBinder.Bind<Analysis.Views.SendAnalyticsEventView>().To<Analysis.Views.SendAnalyticsEventMediator>();
		}
		
		void Instantiation()
		{
			
		}
	}
}
