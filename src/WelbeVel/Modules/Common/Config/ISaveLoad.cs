namespace WelbeVel.Modules.Common.Config
{
    /// <summary>
    /// Keeps values under string keys between sessions.
    /// </summary>
    public interface ISaveLoad
    {
        void SetInt(string key, int value);

        int GetInt(string key, int defaultValue);

        void SetBoolean(string key, bool value);

        bool GetBoolean(string key);

        void Deletekey(string key);
    }
}
