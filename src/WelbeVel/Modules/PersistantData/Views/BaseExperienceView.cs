using System;
using strange.extensions.mediation.impl;
using System.Text;
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.PersistantData.Config;

namespace WelbeVel.Modules.PersistantData.Views
{
    /// <summary>
    /// Keeps experience in preferences under a single key and forwards level-up and change events.
    /// </summary>
    public class BaseExperienceView : View
    {
        /// <summary>
        /// The prefix of the saved keys.
        /// </summary>
        private const string SAVE_PREFIX = "EXP_";

        /// <summary>
        /// The save load.
        /// </summary>
        private ISaveLoad _saveLoad;

        private IExperience _experience;

        /// <summary>
        /// Occurs when this instance is level up.
        /// </summary>
        public event Action OnLevelUp;

        /// <summary>
        /// Occurs when the xp changed.
        /// </summary>
        public event Action<int> OnXpChanged;

        /// <summary>
        /// The cached key of exp value.
        /// </summary>
        private string _experienceAmountKey = string.Empty;

        /// <summary>
        /// The current lvl.
        /// </summary>
        private int _currentLevel;

        /// <summary>
        /// The current exp.
        /// </summary>
        private int _currentExp;

        public int CurrentLevel { get { return _currentLevel; } }

        #region LifeCycle


        /// <summary>
        /// Inits this instance.
        /// </summary>
        internal virtual void Init()
        {
            // The key does not depend on any name, so every instance shares "EXP_EXP".
            _experienceAmountKey = BuildKey("EXP");

            // Subscribes before the stored value is pushed, so listeners receive the loaded
            // amount.
            _experience.OnLevelUp += onLevelUp;
            _experience.OnXpChanged += onXpChanged;

            Load();

            _experience.SetCurrentAmount(_currentExp);
        }

        /// <summary>
        /// Cleans up all resources.
        /// </summary>
        internal virtual void CleanUp()
        {
            _experience.OnLevelUp -= onLevelUp;
            _experience.OnXpChanged -= onXpChanged;
        }
        #endregion

        #region Getters & Setters

        /// <summary>
        /// Sets the save load.
        /// </summary>
        /// <param name="saveLoad">Save load.</param>
        internal void SetSaveLoad(ISaveLoad saveLoad)
        {
            _saveLoad = saveLoad;
        }

        /// <summary>
        /// Sets the experience.
        /// </summary>
        /// <param name="experience">Experience.</param>
        internal void SetExperience(IExperience experience)
        {
            _experience = experience;
        }

        /// <summary>
        /// Save this instance.
        /// </summary>
        internal void Save()
        {
            _saveLoad.SetInt(_experienceAmountKey, _currentExp);
        }

        /// <summary>
        /// Loads the experience.
        /// </summary>
        internal void Load()
        {
            // A missing key loads as 0.
            _currentExp = _saveLoad.GetInt(_experienceAmountKey, 0);
        }

        /// <summary>
        /// Deletes the key where the experience is saved.
        /// </summary>
        internal void Delete()
        {
            // Only the stored key is removed. The in-memory value and the IExperience are left
            // unchanged.
            _saveLoad.Deletekey(_experienceAmountKey);
        }

        /// <summary>
        /// Add the specified exp.
        /// </summary>
        /// <param name="exp">Exp.</param>
        internal void Add(int exp)
        {
            _experience.Add(exp);
        }
        #endregion

        private void onLevelUp()
        {
            if (OnLevelUp != null) { OnLevelUp(); }
        }

        private void onXpChanged(int exp)
        {
            // The cache is updated before saving, so the new value is written.
            _currentExp = exp;
            if (OnXpChanged != null) { OnXpChanged(_currentExp); }

            Save();
        }

        /// <summary>
        /// Builds the key.
        /// </summary>
        /// <returns>The key.</returns>
        /// <param name="key">Key.</param>
        private string BuildKey(string key)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(SAVE_PREFIX);
            builder.Append(key);
            return builder.ToString();
        }
    }


}
