using WelbeVel.Data.Entities;
using WelbeVel.Modules.Core.Views;
using WelbeVel.Modules.Database.Config;
using WelbeVel.Modules.Notifications.Config;

namespace WelbeVel.Modules.Database.Views
{
	/// <summary>
	/// Shows the boutique on ShowBoutiqueSignal, answers its list requests from the item
	/// repository, and passes its notifications and the buy answers between it and the
	/// notifications module.
	/// </summary>
	public class ItemStoreMediator : BaseMediator
	{
		[Inject]
		public ItemStoreView _view { get; set; }

		[Inject]
		public WelbeVel.Modules.Data.Entities.Database _database { get; set; }

		[Inject]
		public ShowBoutiqueSignal _showBoutiqueSignal { get; set; }

		[Inject]
		public ShowNotificationWithConfigurationSignal _showNotificationWithConfigurationSignal { get; set; }

		[Inject]
		public ReportItemBoughtSignal _reportItemBoughtSignal { get; set; }

		protected override void Register ()
		{
			base.Register ();

			_view.SetItemRepository (_database.ItemRepository);
			_view.SetMiniGameNames (_database.CategoryNames);

			_view.OnRequestList += OnRequestList;
			_view.OnNotificiationRequest += OnNotificationRequest;
			_showBoutiqueSignal.AddListener (_view.Show);
			_reportItemBoughtSignal.AddListener (_view.ReportBack);
		}

		protected override void Remove ()
		{
			_view.OnRequestList -= OnRequestList;
			_view.OnNotificiationRequest -= OnNotificationRequest;
			_showBoutiqueSignal.RemoveListener (_view.Show);
			_reportItemBoughtSignal.RemoveListener (_view.ReportBack);

			base.Remove ();
		}

		/// <summary>
		/// Only level order exists, which the repository already gives.
		/// </summary>
		private void OnRequestList (string category, SortType sortType)
		{
			_view.SetList (_database.ItemRepository.GetList (category));
			_view.DoneLoading ();
		}

		private void OnNotificationRequest (NotificationType type, NotificationConfiguration configuration)
		{
			_showNotificationWithConfigurationSignal.Dispatch (type, configuration);
		}
	}
}
