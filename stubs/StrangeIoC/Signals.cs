// Replacement of the outside IoC framework's signals, written from the game's calls: listeners run
// in the order they were added, on a snapshot, so a listener may remove itself; bound commands run
// after them.
using System;
using System.Collections.Generic;

namespace strange.extensions.signal.impl
{
    public abstract class BaseSignal
    {
        /// <summary>Raised after the listeners with the payload, for the command binder.</summary>
        internal event Action<object[]> Dispatched;

        protected void DispatchToCommands(params object[] payload)
        {
            Dispatched?.Invoke(payload);
        }
    }

    public class Signal : BaseSignal
    {
        private readonly List<Action> _listeners = new List<Action>();

        public void AddListener(Action callback) { _listeners.Add(callback); }
        public void RemoveListener(Action callback) { _listeners.Remove(callback); }

        public void Dispatch()
        {
            foreach (var listener in _listeners.ToArray())
            {
                listener();
            }
            DispatchToCommands();
        }
    }

    public class Signal<T> : BaseSignal
    {
        private readonly List<Action<T>> _listeners = new List<Action<T>>();

        public void AddListener(Action<T> callback) { _listeners.Add(callback); }
        public void RemoveListener(Action<T> callback) { _listeners.Remove(callback); }

        public void Dispatch(T type1)
        {
            foreach (var listener in _listeners.ToArray())
            {
                listener(type1);
            }
            DispatchToCommands(type1);
        }
    }

    public class Signal<T, U> : BaseSignal
    {
        private readonly List<Action<T, U>> _listeners = new List<Action<T, U>>();

        public void AddListener(Action<T, U> callback) { _listeners.Add(callback); }
        public void RemoveListener(Action<T, U> callback) { _listeners.Remove(callback); }

        public void Dispatch(T type1, U type2)
        {
            foreach (var listener in _listeners.ToArray())
            {
                listener(type1, type2);
            }
            DispatchToCommands(type1, type2);
        }
    }
}
