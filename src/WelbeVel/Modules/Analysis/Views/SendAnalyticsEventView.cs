using UnityEngine;
using strange.extensions.mediation.impl;
using WelbeVel.Modules.Analysis.Config;

namespace WelbeVel.Modules.Analysis.Views
{
    /// <summary>
    /// Holds the name of the event sent when this view registers, such as a screen being opened.
    /// </summary>
    public class SendAnalyticsEventView : View
    {
        [Header("Event Name")]
        [SerializeField]
        private string _eventName = string.Empty;

        internal string EventName { get { return _eventName; } }
    }

    public class SendAnalyticsEventMediator : Mediator
    {
        [Inject]
        public SendAnalyticsEventView _view { get; set; }

        [Inject]
        public SendEventAnalyticsSignal _sendEventAnalyticsSignal { get; set; }

        public override void OnRegister()
        {
            _sendEventAnalyticsSignal.Dispatch(_view.EventName);
        }
    }
}
