/*
 * Pairs a mini-game state with its index and completion flag; the mediator builds one of these for
 * each state to register it with the view.
 */
namespace WelbeVel.Modules.MiniGames.Config
{
    public struct StateData
    {
        private IState _state;
        private int _id;
        private bool _isCompleted;

        public StateData(IState state, int id, bool isCompleted)
        {
            this._state = state;
            this._id = id;
            this._isCompleted = isCompleted;
        }

        public IState State
        {
            get { return this._state; }
        }

        public int ID
        {
            get { return this._id; }
        }

        public bool IsCompleted
        {
            get { return this._isCompleted; }
        }

        public static bool operator ==(StateData a, StateData b)
        {
            if (ReferenceEquals(a, b))
            {
                return false;
            }

            // Uses only the state and its index, so two values that differ only in IsCompleted
            // compare as equal.
            return a._state == b._state && a._id == b._id;
        }

        public static bool operator !=(StateData a, StateData b)
        {
            if (ReferenceEquals(a, b))
            {
                return false;
            }

            return a._state != b._state || a._id != b._id;
        }
    }
}
