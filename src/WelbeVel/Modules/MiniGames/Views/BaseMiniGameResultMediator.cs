/*
 * Connects a BaseMiniGameResultView to the result signals. On registration it takes the view from
 * the same GameObject, initialises it and starts listening for SubmitResultSignal; on removal it
 * stops listening and then cleans the view up. Each submitted result goes to the view first and is
 * then passed on through ReceivedResultSignal.
 */
namespace WelbeVel.Modules.MiniGames.Views
{
    using WelbeVel.Modules.MainMenu.Config;
    using WelbeVel.Modules.MiniGames.Config;

    /* @name                : BaseMiniGameResultMediator.cs
     * @description         : Mediator for Base Mini Game Result views
     * @create date         : 24/08/2016
     * @last change date    : 24/08/2016
     */
    public class BaseMiniGameResultMediator : global::strange.extensions.mediation.impl.Mediator
    {
        [Inject]
        public SubmitResultSignal           SubmitResultSignal              { get; set; }
        [Inject]
        public ReceivedResultSignal         ReceivedResultSignal            { get; set; }
        private BaseMiniGameResultView      _view;
        public override void PreRegister()
        {
            SetView(GetComponent<BaseMiniGameResultView>());
        }
        public override void OnRegister()
        {
            _view.Init();
            SubmitResultSignal.AddListener(onResult);
        }
        public override void OnRemove()
        {
            SubmitResultSignal.RemoveListener(onResult);
            _view.CleanUp();
        }
        void SetView(BaseMiniGameResultView view)
        {
            _view = view;
        }
        void onResult(Result result)
        {
            // The view handles the result before ReceivedResultSignal fires, so its listeners run
            // after the screen has been shown and the first star started.
            _view.onResult(result);
            ReceivedResultSignal.Dispatch(result);
        }
    }
}
