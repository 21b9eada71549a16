/*
 * Forwards clicks on a SwitchStateButtonView as a SwitchStateSignal that carries the step the view
 * was configured with. The view is injected rather than looked up. The click handler is attached
 * after the base registration and removed after the base removal.
 */
namespace WelbeVel.Modules.MiniGames.Views
{
    using WelbeVel.Modules.Common.Views;
    using WelbeVel.Modules.MiniGames.Config;

    /* @name                : SwitchStateButtonMediator.cs
     * @description         : Base mediator for switching state within a game
     * @create date         : 27/06/2016
     * @last change date    : 11/08/2016
     */
    public class SwitchStateButtonMediator : ButtonMediator
    {
        #region Inject
        [Inject]
        public SwitchStateButtonView             View { get; set; }
        [Inject]
        public SwitchStateSignal                SwitchStateSignal { get; set; }
        #endregion
        #region Methods
        public override void OnRegister()
        {
            base.OnRegister();
            View.OnClick += onSwitchState;
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClick -= onSwitchState;
        }
        private void onSwitchState(int step)
        {
            // The step is dispatched unchanged, sign included.
            SwitchStateSignal.Dispatch(step);
        }
        #endregion
    }  
}
