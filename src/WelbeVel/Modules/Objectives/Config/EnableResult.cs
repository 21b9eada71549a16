/*
 * Immutable wrapper around a bool result, with == and != comparing the wrapped value.
 */
using UnityEngine;
using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.Objectives.Config
{
    public struct EnableResult
    {
        private bool _result;

        public EnableResult(bool result)
        {
            _result = result;
        }

        public bool Result
        {
            get { return _result; }
        }

        public static bool operator == (EnableResult a, EnableResult b)
        {
            if (ReferenceEquals(a, b))
            {
                return false;
            }

            // Example: new EnableResult(true) == new EnableResult(true) is true, while true
            // compared with false is false.
            return a._result == b._result;
        }

        public static bool operator != (EnableResult a, EnableResult b)
        {
            if (ReferenceEquals(a, b))
            {
                return false;
            }

            return a._result != b._result;
        }
        
    }

}
