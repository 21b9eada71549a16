namespace WelbeVel.Modules.MiniGames.Config
{
    /// <summary>
    /// The rewards of a fully completed mini-game; a result earns its share of them.
    /// </summary>
    public class MiniGameData
    {
        private float _maximumXP;
        private float _maximumGold;

        public MiniGameData(float maximumXP, float maximumGold)
        {
            this._maximumXP = maximumXP;
            this._maximumGold = maximumGold;
        }

        public float MaximumXP
        {
            get { return this._maximumXP; }
        }

        public float MaximumGold
        {
            get { return this._maximumGold; }
        }
    }
}
