namespace WelbeVel.Modules.Notifications.Config
{
    /* @name                : SetConfigurations.cs
     * @description         : Signal for setting application notification potencial configurations.
     * @create date         : 08/08/2016
     * @last change date    : 09/08/2016
     */
	public class SetConfigurations : global::strange.extensions.signal.impl.Signal
    {
    }

}
