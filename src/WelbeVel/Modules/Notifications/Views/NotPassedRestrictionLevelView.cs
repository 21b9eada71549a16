/*
 * Distinct view type mapped to NotPassedRestrictionLevelMediator; all of its behavior is
 * inherited.
 */
using strange.extensions.mediation.impl;

namespace WelbeVel.Modules.Notifications.Views
{
    public class NotPassedRestrictionLevelView : BaseNotificationView
    {
        
    }
}
