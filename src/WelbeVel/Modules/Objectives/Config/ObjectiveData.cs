/*
 * Immutable record that pairs an objective with an ID and a completion flag.
 */
using UnityEngine;
using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.Objectives.Config
{
    public struct ObjectiveData
    {
        private IObjective _objective;
        private int _id;
        private bool _isCompleted;

        public ObjectiveData(IObjective objective, int id, bool isCompleted)
        {
            _objective = objective;
            _id = id;
            _isCompleted = isCompleted;
        }

        public IObjective Objective
        {
            get { return _objective; }
        }

        public int ID
        {
            get { return _id; }
        }

        public bool IsCompleted
        {
            get { return _isCompleted; }
        }

        public static bool operator == (ObjectiveData a, ObjectiveData b)
        {
            if (ReferenceEquals(a, b))
            {
                return false;
            }

            // Equality uses only the objective reference and the ID. Example: two entries for the
            // same objective with ID 3, one completed and one not, compare equal.
            return (a._objective == b._objective) && a._id == b._id;
        } 

        public static bool operator != (ObjectiveData a, ObjectiveData b)
        {
            if (ReferenceEquals(a, b))
            {
                return false;
            }

            // Exact negation of ==, so it also ignores the completion flag.
            return ((a._objective != b._objective) || (a._id != b._id));
        }

    }

}
