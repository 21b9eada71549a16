using WelbeVel;

namespace WelbeVel.Modules.Notifications.Config
{
    /* @name                : ShowNotificationWithConfigurationSignal.cs
     * @description         : Signal for when we want to show a notification with a certain configuration.
     * @create date         : 09/08/2016
     * @last change date    : 09/08/2016
     */
	public class ShowNotificationWithConfigurationSignal : global::strange.extensions.signal.impl.Signal<NotificationType, NotificationConfiguration>
    {

    }

}
