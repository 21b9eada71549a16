using UnityEngine;
using strange.extensions.command.impl;

namespace WelbeVel.Modules.Analysis.Controllers
{
    public class LoadAnalyticsCommand : Command
    {
        public override void Execute()
        {
            // Loads the Analytics scene on top of the scenes already loaded.
            Application.LoadLevelAdditive("Analytics");
        }
    }

    /// <summary>
    /// Sends the dispatched event name to the analytics service.
    /// </summary>
    public class SendAnalyticsEventCommand : Command
    {
        [Inject]
        public string EventName { get; set; }

        public override void Execute()
        {
            AnalyticsHandler.Instance.LogEvent(EventName);
        }
    }
}
