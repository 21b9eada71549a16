namespace WelbeVel.Modules.MiniGames.Views
{
    /// <summary>
    /// A state of a mini-game scene.
    /// </summary>
    public class StateView : BaseStateView
    {
    }

    public class StateMediator : BaseStateMediator
    {
    }
}
