namespace WelbeVel.Modules.Notifications.Config
{
    /* @name                : LoadNotificationSignal.cs
     * @description         : Signal for when we want to load notifications.
     * @create date         : 07/08/2016
     * @last change date    : 07/08/2016
     */
	public class LoadNotificationSignal : global::strange.extensions.signal.impl.Signal
    {

    }

}
