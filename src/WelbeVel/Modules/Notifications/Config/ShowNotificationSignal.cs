using WelbeVel;

namespace WelbeVel.Modules.Notifications.Config
{
    /* @name                : ShowNotificationSignal.cs
     * @description         : Signal for when we want to show a notification.
     * @create date         : 07/08/2016
     * @last change date    : 09/08/2016
     */
	public class ShowNotificationSignal : global::strange.extensions.signal.impl.Signal<NotificationType>
    {

    }
}
