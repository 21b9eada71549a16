using WelbeVel.Modules.Objectives.Config;
using WelbeVel.Modules.Objectives.Views;

namespace Assets.PrinsesCastleStory.Scripts.Modules.Objectives.Views
{
    /// <summary>
    /// Completes on its first Act; later Acts are ignored until it is reset.
    /// </summary>
    public class ButtonActionView : BaseActionView
    {
        public override void Act(TriggerState state)
        {
            if (_isCompleted)
            {
                return;
            }

            base.Act(state);
            onAct(state);

            _isCompleted = true;
            onCompleted();
        }
    }

    public class ButtonActionMediator : BaseActionMediator
    {
    }
}
