using UnityEngine;

namespace WelbeVel.Modules.Common.Config
{
    /// <summary>
    /// Saves through PlayerPrefs. A bool is kept as an int, 1 for true and 0 for false.
    /// </summary>
    public class SaveLoadPlayerPrefs : ISaveLoad
    {
        public void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }

        public int GetInt(string key, int defaultValue)
        {
            return PlayerPrefs.GetInt(key, defaultValue);
        }

        public void SetBoolean(string key, bool value)
        {
            PlayerPrefs.SetInt(key, value ? 1 : 0);
        }

        /// <summary>
        /// A missing key reads as false.
        /// </summary>
        public bool GetBoolean(string key)
        {
            return PlayerPrefs.GetInt(key, 0) != 0;
        }

        public void Deletekey(string key)
        {
            PlayerPrefs.DeleteKey(key);
        }
    }
}
