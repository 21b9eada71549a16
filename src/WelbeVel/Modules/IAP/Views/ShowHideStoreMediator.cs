/*
 * Turns clicks from the show/hide button view into the matching store signal.
 */
using WelbeVel.Modules.Core.Views;

namespace WelbeVel.Modules.IAP.Views
{
	using Config;
	
	public class ShowHideStoreMediator : BaseMediator 
	{
		#region Fields
		[Inject] 
		public ShowHideStoreView _view{get; set;}
		
		[Inject] 
		public ShowIAPStoreSignal _showStoreSignal{get; set;}
		
		[Inject] 
		public HideIAPStoreSignal _hideStoreSignal{get; set;}
		#endregion
		
		#region BaseMediator Impl
		protected override void Register()
		{
			_view.OnClick += OnClick;
			base.Register();
		}

		protected override void Remove()
		{
			_view.OnClick -= OnClick;
			base.Remove();
		}
		#endregion
		
		#region Methods
		/// <summary>
		/// Show dispatches the show signal and Hide dispatches the hide signal. Any other
		/// ActionType dispatches nothing.
		/// </summary>
		private void OnClick(ActionType actionType)
		{
			if(actionType == ActionType.Show)
				_showStoreSignal.Dispatch();
			
			if(actionType == ActionType.Hide)
				_hideStoreSignal.Dispatch();
		}
		#endregion
		
	}
}
