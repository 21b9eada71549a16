using System;

namespace WelbeVel.Modules.PersistantData.Config
{
    /// <summary>
    /// Lifetime experience. Level N starts at 25 * (N - 1) * (N + 2) experience: level 2 at 100,
    /// level 3 at 250, level 4 at 450.
    /// </summary>
    public class Experience : IExperience
    {
        private readonly string _name;
        private int _exp;
        private int _level = 1;

        public event Action OnLevelUp;
        public event Action<int> OnXpChanged;

        public Experience(string name)
        {
            _name = name;
        }

        public string Name { get { return _name; } }

        public int EXP { get { return _exp; } }

        public int Level { get { return _level; } }

        public int GetXPForLastLevel()
        {
            return ReturnXPForLevel(_level);
        }

        public int GetXPForNextLevel()
        {
            return ReturnXPForLevel(_level + 1);
        }

        /// <summary>
        /// The level is updated before the events, and OnLevelUp is raised once for each level
        /// passed.
        /// </summary>
        public void Add(int exp)
        {
            int previousLevel = _level;

            SetExperience(_exp + exp);

            onXpChanged(_exp);

            for (int level = previousLevel; level < _level; level++)
            {
                onLevelUp();
            }
        }

        /// <summary>
        /// Sets a loaded amount: only OnXpChanged is raised, so loading announces no level-up.
        /// </summary>
        public void SetCurrentAmount(int exp)
        {
            SetExperience(exp);

            onXpChanged(_exp);
        }

        private void SetExperience(int exp)
        {
            _exp = Math.Max(exp, 0);
            _level = 1;

            while (_exp >= ReturnXPForLevel(_level + 1))
            {
                _level++;
            }
        }

        private static int ReturnXPForLevel(int level)
        {
            return 25 * (level - 1) * (level + 2);
        }

        private void onXpChanged(int exp)
        {
            if (OnXpChanged != null) { OnXpChanged(exp); }
        }

        private void onLevelUp()
        {
            if (OnLevelUp != null) { OnLevelUp(); }
        }
    }
}
