/*
 * Turns clicks on a ResetMiniGameButtonView into a ResetMiniGameSignal with no arguments,
 * subscribing after the base button setup and unsubscribing after the base teardown.
 */
namespace WelbeVel.Modules.MiniGames.Views
{
    using WelbeVel.Modules.Common.Views;
    using WelbeVel.Modules.MiniGames.Config;

    public class ResetMiniGameButtonMediator : ButtonMediator
    {
        [Inject]
        public ResetMiniGameSignal          ResetSignal { get; set; }
        ResetMiniGameButtonView             _view;

        public override void OnRegister()
        {
            _view = GetComponent<ResetMiniGameButtonView>();
            base.OnRegister();
            _view.OnClick += onResetMiniGame;
        }
        public override void OnRemove()
        {
            base.OnRemove();
            _view.OnClick -= onResetMiniGame;
        }
        private void onResetMiniGame()
        {
            // Sends no data; what a reset does is left to the signal's listeners.
            ResetSignal.Dispatch();
        }
    }

}
