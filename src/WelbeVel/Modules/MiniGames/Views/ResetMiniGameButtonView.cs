/*
 * A button view that raises OnClick, with no arguments, when the base ButtonView reports a click
 * and something is listening.
 */
namespace WelbeVel.Modules.MiniGames.Views
{
    using System;
    using UnityEngine;
    using WelbeVel.Modules.Common.Views;

    public class ResetMiniGameButtonView : ButtonView
    {
        public event Action         OnClick;

        #region Methods
        protected override void onClick()
        {
            if(OnClick != null)
            {
                OnClick();
            }
        }
        #endregion
    }

}
