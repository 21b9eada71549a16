using System;

namespace WelbeVel.Modules.PersistantData.Config
{
    /// <summary>
    /// Lifetime experience and the level it reaches.
    /// </summary>
    public interface IExperience
    {
        event Action OnLevelUp;

        event Action<int> OnXpChanged;

        string Name { get; }

        int EXP { get; }

        int Level { get; }

        /// <summary>
        /// The total experience at which the current level starts.
        /// </summary>
        int GetXPForLastLevel();

        /// <summary>
        /// The total experience at which the next level starts.
        /// </summary>
        int GetXPForNextLevel();

        void Add(int exp);

        void SetCurrentAmount(int exp);
    }
}
