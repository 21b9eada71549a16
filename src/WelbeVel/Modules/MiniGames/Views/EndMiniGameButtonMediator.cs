/*
 * Handles an end-game button. A click dispatches EndMiniGameSignal and then turns the effect on
 * through ToggleEffectSignal.
 */
namespace WelbeVel.Modules.MiniGames.Views
{
    using WelbeVel.Modules.Common.Views;

    public class EndMiniGameButtonMediator : ButtonMediator
    {
        private EndMiniGameButtonView _view;

        public EndMiniGameButtonMediator()
        {
        }

        [Inject]
        public Config.EndMiniGameSignal EndMiniGameSignal { get; set; }

        [Inject]
        public Common.Config.ToggleEffectSignal _toggleEffectSignal { get; set; }

        public override void OnRegister()
        {
            // The view is fetched here, just before base registration and the click subscription
            // that uses it.
            this._view = this.GetComponent<EndMiniGameButtonView>();
            base.OnRegister();

            this._view.OnClick += this.onEndMiniGame;
        }

        public override void OnRemove()
        {
            base.OnRemove();

            this._view.OnClick -= this.onEndMiniGame;
        }

        private void onEndMiniGame()
        {
            // EndMiniGameSignal is dispatched before the effect toggle, so its listeners run
            // first.
            this.EndMiniGameSignal.Dispatch();
            _toggleEffectSignal.Dispatch(true);
        }
    }
}
