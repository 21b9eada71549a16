/*
 * Passes the base button's click on as an OnClick event for its mediator; with no subscriber, a
 * click does nothing.
 */
namespace WelbeVel.Modules.MiniGames.Views
{
    using System;
    using WelbeVel.Modules.Common.Views;

    public class EndMiniGameButtonView : ButtonView
    {
        public event Action OnClick;

        protected override void onClick()
        {
            this.OnClick?.Invoke();
        }
    }
}
