namespace WelbeVel.Modules.Notifications.Config
{
    /* @name                : EnableNotificationSignal.cs
     * @description         : Signal for when we want to enable / disable notifications.
     * @create date         : 18/08/2016
     * @last change date    : 18/08/2016
     */
	public class EnableNotificationsSignal : global::strange.extensions.signal.impl.Signal
    {
    }
}
