/*
 * A button view that reports each click through OnClick together with its serialized integer
 * _step.
 */
namespace WelbeVel.Modules.MiniGames.Views
{
    using System;
    using UnityEngine;
    using WelbeVel.Modules.Common.Views;

    /* @name                : SwitchStateButtonView.cs
     * @description         : View for switching state button.
     * @create date         : 27/06/2016
     * @last change date    : 27/08/2016
     */
    public class SwitchStateButtonView : ButtonView
    {
        #region Events
        public event Action<int>                    OnClick;
        #endregion
        #region Properties
        #endregion
        #region Attributes
        /// <summary>
        /// Set in the Inspector and sent as it is on every click, for example -1 or 1.
        /// </summary>
        [Header("Switch State Step")]
        [SerializeField]
        private int                         _step;
        #endregion
        #region Methods
        /// <summary>
        /// Init and CleanUp only call the base versions.
        /// </summary>
        internal override void Init()
        {
            base.Init();
        }
        internal override void CleanUp(){
            base.CleanUp();
        }
        protected override void onClick()
        {
            if(OnClick != null)
            {
                OnClick(_step);
            }
        }
        #endregion

    }  
}
