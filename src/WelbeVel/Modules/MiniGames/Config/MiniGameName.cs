namespace WelbeVel.Modules.MiniGames.Config
{
    /// <summary>
    /// The mini-games; each is loaded as the scene of the same name.
    /// </summary>
    public enum MiniGameName
    {
        Spa,
        Manicure,
        Pedicure,
        HairSalon,
        Makeup,
        Dressup,
    }

    /// <summary>
    /// The buttons a DisableButtonSignal can switch; None is for buttons it never targets.
    /// </summary>
    public enum ButtonTypes
    {
        None,
        SwitchStatePrev,
        SwitchStateNext,
    }
}
