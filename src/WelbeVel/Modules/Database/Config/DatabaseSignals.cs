using strange.extensions.signal.impl;

namespace WelbeVel.Modules.Database.Config
{
	public class LoadDatabaseSignal : Signal
	{
	}

	/// <summary>
	/// Opens the boutique; bound cross-context by the Database scene.
	/// </summary>
	public class ShowBoutiqueSignal : Signal
	{
	}

	public class PassMiniGameNameSignal : Signal
	{
	}

	public class PassOptionTypeSignal : Signal
	{
	}
}
