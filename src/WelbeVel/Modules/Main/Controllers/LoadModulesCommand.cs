/*
 * Runs when LoadModulesSignal is dispatched; MainContext binds that signal with Once, so it runs
 * once. It dispatches the load signal of each module whose Global flag is on, in a fixed order:
 * settings, persistent data, ads, analytics, IAP, database, notifications. MainContext maps each
 * of those signals to a module load command. For example, the IAP one adds the "IAP" scene. A
 * module whose flag is off is skipped, and with every flag off nothing is dispatched.
 */
using UnityEngine;

using WelbeVel.Modules.Settings.Config;

using WelbeVel.Modules.Settings.Controllers;
using WelbeVel.Modules.Notifications.Controllers;
using WelbeVel.Modules.Analysis.Controllers;
using WelbeVel.Modules.Ads.Controllers;
using WelbeVel.Modules.PersistantData.Controllers;
using WelbeVel.Modules.IAP.Controllers;

using WelbeVel.Modules.Database.Controllers;
using WelbeVel.Modules.Common;
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.Common.Controllers;

using WelbeVel.Modules.Database.Config;
using WelbeVel.Modules.Notifications.Config;
using WelbeVel.Modules.PersistantData.Config;
using WelbeVel.Modules.Analysis.Config;
using WelbeVel.Modules.Ads.Config;
using WelbeVel.Modules.IAP.Config;


namespace WelbeVel.Modules.Main.Controllers
{	
	public class LoadModulesCommand : strange.extensions.command.impl.Command
	{
		/// <summary>
		/// Strange injects these before Execute. All seven are mapped in MainContext's command
		/// binder, so each one resolves.
		/// </summary>
		[Inject] public LoadSettingsSignal LoadSettingsSignal{get; set;}
		[Inject] public LoadPersistantDataSignal LoadPersistantDataSignal{get; set;}
		[Inject] public LoadNotificationSignal LoadNotificationSignal{get; set;}
		[Inject] public LoadAdsSignal LoadAdsSignal{get; set;}
		[Inject] public LoadAnalyticsSignal LoadAnalyticsSignal{get; set;}
		[Inject] public LoadDatabaseSignal LoadDatabaseSignal{get; set;}
		[Inject] public LoadIAPSignal LoadIAPSignal{get; set;}
		
		public override void Execute()
		{
			if(Global.SettingsModuleEnabled)
				LoadSettingsSignal.Dispatch();
			
			if(Global.PersistentModuleEnabled)
				LoadPersistantDataSignal.Dispatch();
			
			if(Global.AdsModuleEnabled)
				LoadAdsSignal.Dispatch();
			
			if(Global.AnalyticsModuleEnabled)
				LoadAnalyticsSignal.Dispatch();
			
			if(Global.IAPModuleEnabled)
				LoadIAPSignal.Dispatch();

            // Database and notifications are dispatched last, after IAP. Reordering these checks
            // changes the order in which module loads are started.
            if (Global.DatabaseModuleEnabled)
				LoadDatabaseSignal.Dispatch();

            if (Global.NotificationModuleEnabled)
				LoadNotificationSignal.Dispatch();
		}
	}
}
