namespace WelbeVel.Modules.IAP.Config
{
	/// <summary>
	/// What a store button does with the store.
	/// </summary>
	public enum ActionType
	{
		Show,
		Hide,
	}
}
