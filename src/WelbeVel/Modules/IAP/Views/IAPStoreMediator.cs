/*
 * Shows or hides the injected store view when the show or hide store signals fire. Listeners are
 * added in Register and removed in Remove, so a removed mediator stops responding.
 */
using WelbeVel.Modules.Core.Views;
using WelbeVel.Modules.IAP.Config;

namespace WelbeVel.Modules.IAP.Views
{
	public class IAPStoreMediator : BaseMediator 
	{
		#region Fields
		[Inject]
		public IAPStoreView _view{get; set;}
		
		[Inject]
		public ShowIAPStoreSignal _showIAPStoreSignal{get; set;}
		
		[Inject]
		public HideIAPStoreSignal _hideIAPStoreSignal{get; set;}
		#endregion
		
		#region BaseMediator Implementation
		protected override void Register ()
		{
			_showIAPStoreSignal.AddListener(OnShow);
			_hideIAPStoreSignal.AddListener(OnHide);
			
			base.Register ();
		}

		protected override void Remove ()
		{
			_showIAPStoreSignal.RemoveListener(OnShow);
			_hideIAPStoreSignal.RemoveListener(OnHide);
			
			base.Remove ();
		}
		#endregion
		
		#region Methods
		private void OnShow()
		{
			_view.Show();
		}
		
		private void OnHide()
		{
			_view.Hide();
		}
		#endregion
		
	}
}
