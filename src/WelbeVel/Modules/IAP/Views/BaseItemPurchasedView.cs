/*
 * A base view whose OnPurchased does nothing. Subclasses override it to react to a purchased ID.
 */
using UnityEngine;
using WelbeVel.Modules.Core.Views;

namespace WelbeVel.Modules.IAP.Views
{
	public class BaseItemPurchasedView : BaseView
	{
		internal virtual void OnPurchased( string purchaseID )
		{
			
		}
	}
}
