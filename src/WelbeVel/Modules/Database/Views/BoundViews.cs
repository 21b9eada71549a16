using strange.extensions.mediation.impl;

namespace WelbeVel.Modules.Database.Views
{
	// Views the mini-game contexts bind; nothing in the game gives them more to do yet.

	public class ColorCodeView : View
	{
	}

	public class ColorCodeMediator : Mediator
	{
	}

	public class BuyableItemsView : View
	{
	}

	public class BuyableItemsMediator : Mediator
	{
	}
}
