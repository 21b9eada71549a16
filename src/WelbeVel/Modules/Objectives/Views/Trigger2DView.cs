using WelbeVel.Modules.Objectives.Config;
using WelbeVel.Modules.Objectives.Views;

namespace Assets.PrinsesCastleStory.Scripts.Modules.Objectives.Views
{
    /// <summary>
    /// Triggers with Start when the object is touched; OnMouse callbacks need a collider.
    /// </summary>
    public class Trigger2DView : BaseTriggerView
    {
        private void OnMouseDown()
        {
            Trigger(TriggerState.Start);
        }
    }

    public class Trigger2DMediator : BaseTriggerMediator
    {
    }
}
