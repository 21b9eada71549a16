namespace WelbeVel.Modules.Notifications.Config
{
    /// <summary>
    /// The pop-ups; each notification view shows only for its own type.
    /// </summary>
    public enum NotificationType
    {
        QuitGame,
        LevelUp,
        BuyItem,
        NoMoney,
        NotPassedRestrictionLevel,
    }
}
