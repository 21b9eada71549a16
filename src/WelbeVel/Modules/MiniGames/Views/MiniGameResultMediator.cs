/*
 * Connects a MiniGameResultView to the result signals and to the injected currency and experience
 * services. On registration it listens for SubmitResultSignal, hands the view both services and
 * then initialises it. On removal it stops listening and cleans the view up. Each result is shown
 * on the view and then forwarded through ReceivedResultSignal.
 */
namespace WelbeVel.Modules.MiniGames.Views
{
    using WelbeVel.Modules.MainMenu.Config;
    using WelbeVel.Modules.MiniGames.Config;
    using WelbeVel.Modules.PersistantData.Config;

    /* @name                : MiniGameResultMediator.cs
     * @description         : Mediator for Mini Game Result views
     * @create date         : 24/08/2016
     * @last change date    : 24/08/2016
     */
    public class MiniGameResultMediator : global::strange.extensions.mediation.impl.Mediator
    {
        [Inject]
        public SubmitResultSignal           SubmitResultSignal              { get; set; }
        [Inject]
        public ReceivedResultSignal         ReceivedResultSignal            { get; set; }
        [Inject]
        public ICurrency                    _currency                       { get; set; }
        [Inject]
        public IExperience                  _experience                     { get; set; }

        MiniGameResultView                  _view;

        public override void PreRegister()
        {
            SetView(GetComponent<MiniGameResultView>());
        }
        public override void OnRegister()
        {
            SubmitResultSignal.AddListener(onResult);
            // The view gets both services before Init, so it holds them when the bar animations
            // finish and the reward is added.
            _view.SetCurrency(_currency);
            _view.SetExperience(_experience);
            _view.Init();
        }
        public override void OnRemove()
        {
            SubmitResultSignal.RemoveListener(onResult);
            _view.CleanUp();
        }
        void SetView(MiniGameResultView view)
        {
            _view = view;
        }
        void onResult(Result result)
        {
            // The view handles the result before ReceivedResultSignal is dispatched.
            _view.onResult(result);
            ReceivedResultSignal.Dispatch(result);
        }
    }
}
