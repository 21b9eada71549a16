namespace WelbeVel.Modules.Settings.Config
{
    /// <summary>
    /// The audio channels; each name is also the key its volume is saved under.
    /// </summary>
    public enum SettingTypes
    {
        AUDIO_MASTER,
        AUDIO_MUSIC,
        AUDIO_SOUND,
    }
}
