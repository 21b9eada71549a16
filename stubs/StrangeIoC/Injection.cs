// Replacement of the outside IoC framework's injection, written from the game's calls: bindings by
// type (and optional name), values or lazily made singletons, local first and then cross-context;
// [Inject] properties are filled, and a missing binding throws naming the type.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

[AttributeUsage(AttributeTargets.Property)]
public class Inject : Attribute
{
    public Inject() { }

    public Inject(object n)
    {
        name = n;
    }

    public object name { get; private set; }
}

namespace strange.extensions.injector.api
{
    public interface IInjectionBinding
    {
        IInjectionBinding ToSingleton();
        IInjectionBinding ToValue(object o);
        IInjectionBinding ToName(object name);
        IInjectionBinding CrossContext();
    }

    public interface ICrossContextInjectionBinder
    {
        IInjectionBinding Bind<T>();
        T GetInstance<T>();
    }

    public class InjectionException : Exception
    {
        public InjectionException(string message) : base(message) { }
    }
}

namespace strange.extensions.injector.impl
{
    using strange.extensions.injector.api;

    internal class InjectionBinding : IInjectionBinding
    {
        private readonly InjectionBinder _binder;
        private object _value;
        private bool _singleton;

        public InjectionBinding(InjectionBinder binder, Type type)
        {
            _binder = binder;
            Type = type;
        }

        public Type Type { get; }
        public object Name { get; private set; }

        public IInjectionBinding ToSingleton()
        {
            _singleton = true;
            return this;
        }

        public IInjectionBinding ToValue(object o)
        {
            _value = o;
            return this;
        }

        public IInjectionBinding ToName(object name)
        {
            Name = name;
            return this;
        }

        public IInjectionBinding CrossContext()
        {
            InjectionBinder.Cross.Add(this);
            return this;
        }

        /// <summary>The value, the singleton made on first use, or a new instance each time.</summary>
        public object GetValue()
        {
            if (_value != null)
            {
                return _value;
            }
            var instance = Activator.CreateInstance(Type);
            if (_singleton)
            {
                _value = instance;
            }
            _binder.Inject(instance);
            return instance;
        }
    }

    public class InjectionBinder : ICrossContextInjectionBinder
    {
        /// <summary>The bindings every context shares.</summary>
        internal static readonly List<InjectionBinding> Cross = new List<InjectionBinding>();

        private readonly List<InjectionBinding> _bindings = new List<InjectionBinding>();
        private readonly string _owner;

        public InjectionBinder(string owner)
        {
            _owner = owner;
        }

        public IInjectionBinding Bind<T>()
        {
            var binding = new InjectionBinding(this, typeof(T));
            _bindings.Add(binding);
            return binding;
        }

        public T GetInstance<T>()
        {
            return (T)GetInstance(typeof(T), null);
        }

        internal bool HasBinding(Type type)
        {
            return Find(type, null) != null;
        }

        internal object GetInstance(Type type, object name)
        {
            var binding = Find(type, name);
            if (binding == null)
            {
                throw new InjectionException("No binding for " + type.FullName + (name == null ? string.Empty : " named " + name) + " in " + _owner);
            }
            return binding.GetValue();
        }

        private InjectionBinding Find(Type type, object name)
        {
            Func<InjectionBinding, bool> match = b => b.Type == type && Equals(b.Name, name);
            return _bindings.LastOrDefault(match) ?? Cross.LastOrDefault(match);
        }

        /// <summary>
        /// Fills the [Inject] properties; an extra value (a payload, or the view of a mediator)
        /// fills a property of its type before the bindings are asked.
        /// </summary>
        public void Inject(object target, params object[] extras)
        {
            // Methods marked [PostConstruct] are not called after the properties are filled,
            // unlike StrangeIoC, which calls them once injection is done.
            foreach (var property in target.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                var attribute = property.GetCustomAttribute<Inject>();
                if (attribute == null || !property.CanWrite)
                {
                    continue;
                }
                object extra = attribute.name == null ? extras.FirstOrDefault(e => e != null && property.PropertyType.IsInstanceOfType(e)) : null;
                property.SetValue(target, extra ?? GetInstance(property.PropertyType, attribute.name));
            }
        }
    }
}
