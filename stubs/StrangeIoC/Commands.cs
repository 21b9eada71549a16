// Replacement of the outside IoC framework's commands, written from the game's calls: a signal
// bound to commands makes, injects (payload values by type too) and executes new ones on every
// dispatch, in order; Once() unbinds after the first dispatch.
using System;
using System.Collections.Generic;
using strange.extensions.injector.impl;
using strange.extensions.signal.impl;

namespace strange.extensions.command.api
{
    public interface ICommandBinding
    {
        ICommandBinding To<T>();
        ICommandBinding Once();
    }

    public interface ICommandBinder
    {
        ICommandBinding Bind<T>();
    }
}

namespace strange.extensions.command.impl
{
    using strange.extensions.command.api;

    public abstract class Command
    {
        public abstract void Execute();
    }

    internal class CommandBinding : ICommandBinding
    {
        private readonly List<Type> _commands = new List<Type>();
        private readonly InjectionBinder _injector;
        private readonly BaseSignal _signal;
        private bool _once;

        public CommandBinding(InjectionBinder injector, BaseSignal signal)
        {
            _injector = injector;
            _signal = signal;
            _signal.Dispatched += Run;
        }

        public ICommandBinding To<T>()
        {
            _commands.Add(typeof(T));
            return this;
        }

        public ICommandBinding Once()
        {
            _once = true;
            return this;
        }

        private void Run(object[] payload)
        {
            if (_once)
            {
                _signal.Dispatched -= Run;
            }
            foreach (var type in _commands)
            {
                var command = (Command)Activator.CreateInstance(type);
                _injector.Inject(command, payload);
                command.Execute();
            }
        }
    }

    public class CommandBinder : ICommandBinder
    {
        private readonly InjectionBinder _injector;

        public CommandBinder(InjectionBinder injector)
        {
            _injector = injector;
        }

        /// <summary>
        /// Binds to the signal instance injection resolves, binding a local singleton if there is
        /// none, so mediators and commands share it.
        /// </summary>
        public ICommandBinding Bind<T>()
        {
            if (!_injector.HasBinding(typeof(T)))
            {
                _injector.Bind<T>().ToSingleton();
            }
            return new CommandBinding(_injector, (BaseSignal)(object)_injector.GetInstance<T>());
        }
    }
}
