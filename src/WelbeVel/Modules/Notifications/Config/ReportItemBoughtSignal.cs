namespace WelbeVel.Modules.Notifications.Config
{
    /* @name                : ReportItemBoughtSignal.cs
     * @description         : Signal for reporting bought of item specifically for notifications.
     * @create date         : 09/08/2016
     * @last change date    : 09/08/2016
     */
	public class ReportItemBoughtSignal : global::strange.extensions.signal.impl.Signal<bool>
    {
    }
}
