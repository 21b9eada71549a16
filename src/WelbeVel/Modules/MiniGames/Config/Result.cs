/*
 * Read-only record of how many of a mini-game's states were completed, with helpers that turn that
 * ratio into a percentage, a reward amount or a star count.
 */
namespace WelbeVel.Modules.MiniGames.Config
{
    public struct Result
    {
        private MiniGameName _name;
        private int _totalStates;
        private int _completedStates;

        public Result(MiniGameName name, int total, int completed)
        {
            this._name = name;
            this._totalStates = total;
            this._completedStates = completed;
        }

        public MiniGameName Name
        {
            get { return this._name; }
        }

        public int TotalStates
        {
            get { return this._totalStates; }
        }

        public int CompletedStates
        {
            get { return this._completedStates; }
        }

        public float Percentage
        {
            get { return this.Fraction * 100f; }
        }

        public float Fraction
        {
            // The counts are divided as floats. For example, 3 completed out of 4 gives 0.75 and a
            // Percentage of 75. A total of zero gives NaN or infinity rather than an exception.
            get { return (float)this._completedStates / this._totalStates; }
        }

        private float ReturnFraction(float current, float maximum)
        {
            return current / maximum;
        }

        private float ReturnPercentage(float current, float maximum)
        {
            return ReturnFraction(current, maximum) * 100f;
        }

        private float ReturnOnePercent(float amount)
        {
            return amount / 100f;
        }

        public float CalculateResult(float totalAmountToWin)
        {
            // Multiplies one percent of the amount by the completion percentage. For example, 200
            // to win with 3 of 4 states gives 2 × 75 = 150.
            return ReturnOnePercent(totalAmountToWin) * ReturnPercentage(this._completedStates, this._totalStates);
        }

        public float CalculateStars(float maxStars)
        {
            // Scales the percentage to the star range. For example, 3 of 4 states with 3 stars
            // gives 75 × 0.03 = 2.25, which is not rounded.
            return ReturnPercentage(this._completedStates, this._totalStates) * (maxStars / 100f);
        }

        public static bool operator ==(Result a, Result b)
        {
            if (ReferenceEquals(a, b))
            {
                return false;
            }

            // Compares the name and both counts, because Fraction, Percentage and the other
            // derived values all follow from these three.
            return a._name == b._name && a._totalStates == b._totalStates && a._completedStates == b._completedStates;
        }

        public static bool operator !=(Result a, Result b)
        {
            if (ReferenceEquals(a, b))
            {
                return false;
            }

            return a._name != b._name || a._totalStates != b._totalStates || a._completedStates != b._completedStates;
        }
    }
}
