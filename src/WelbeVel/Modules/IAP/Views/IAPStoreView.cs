/*
 * A store panel that is toggled through an ICanvasHandler. Init fetches that handler from the
 * assigned canvas object, and Show and Hide call its Enable and Disable.
 */
using UnityEngine;

using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.Core.Views;

namespace WelbeVel.Modules.IAP.Views
{
	using Core;
	using Core.Views;
	using Common.Config;
	
	public class IAPStoreView : BaseView 
	{
		#region Fields
		[SerializeField][Header("Canvas Handler")]private GameObject _canvas;
		private ICanvasHandler _canvasHandler;
		#endregion
		
		#region BaseView Impl
		internal override void Init()
		{
			// An unassigned _canvas throws here. A canvas without an ICanvasHandler leaves the
			// handler null, so Show or Hide would throw later.
			_canvasHandler = _canvas.GetComponent<ICanvasHandler>();
			
			base.Init ();
		}

		internal override void CleanUp()
		{
			base.CleanUp ();
		}
		#endregion
		
		#region Methods
		internal void Show()
		{
			_canvasHandler.Enable();
		}
		
		internal void Hide()
		{
			_canvasHandler.Disable();
		}
		#endregion
	}
}
