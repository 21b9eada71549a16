// Replacement of the outside IoC framework's mediation, written from the game's calls: a View
// registers with the nearest ContextView above it (else the first context) in Awake, or in Start
// when Awake was hidden or no context was ready; registering injects the view, adds and injects
// each bound mediator (the view injectable as its own type), then PreRegister and OnRegister;
// destroying the view calls OnRemove.
using System;
using System.Collections.Generic;
using System.Linq;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.injector.impl;
using UnityEngine;

namespace strange.extensions.mediation.api
{
    public interface IMediationBinding
    {
        IMediationBinding To<T>();
    }

    public interface IMediationBinder
    {
        IMediationBinding Bind<T>();
    }
}

namespace strange.extensions.mediation.impl
{
    using strange.extensions.mediation.api;

    public class Mediator : MonoBehaviour
    {
        public virtual void PreRegister() { }
        public virtual void OnRegister() { }
        public virtual void OnRemove() { }
    }

    public class View : MonoBehaviour
    {
        private List<Mediator> _mediators;

        protected virtual void Awake()
        {
            Register(false);
        }

        protected virtual void Start()
        {
            Register(true);
        }

        protected virtual void OnDestroy()
        {
            foreach (var mediator in _mediators ?? new List<Mediator>())
            {
                Engine.Guard(mediator.OnRemove);
            }
        }

        private void Register(bool mustRegister)
        {
            if (_mediators != null)
            {
                return;
            }
            var context = FindContext();
            if (context == null)
            {
                if (mustRegister)
                {
                    // A view with no context by Start throws InvalidOperationException here, where
                    // StrangeIoC throws its MediationException.
                    throw new InvalidOperationException(GetType().Name + " found no context to register with");
                }
                return;
            }
            _mediators = new List<Mediator>();
            context._mediationBinder.Register(this, _mediators);
        }

        private MVCSContext FindContext()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var root = t.GetComponent<ContextView>();
                if (root != null && root.context != null)
                {
                    return root.context as MVCSContext;
                }
            }
            return Context.firstContext as MVCSContext;
        }
    }

    internal class MediationBinding : IMediationBinding
    {
        public readonly List<Type> Mediators = new List<Type>();

        public IMediationBinding To<T>()
        {
            Mediators.Add(typeof(T));
            return this;
        }
    }

    public class MediationBinder : IMediationBinder
    {
        private readonly Dictionary<Type, MediationBinding> _bindings = new Dictionary<Type, MediationBinding>();
        private readonly InjectionBinder _injector;

        public MediationBinder(InjectionBinder injector)
        {
            _injector = injector;
        }

        public IMediationBinding Bind<T>()
        {
            if (!_bindings.TryGetValue(typeof(T), out var binding))
            {
                binding = _bindings[typeof(T)] = new MediationBinding();
            }
            return binding;
        }

        internal void Register(View view, List<Mediator> mediators)
        {
            _injector.Inject(view);
            if (!_bindings.TryGetValue(view.GetType(), out var binding))
            {
                return;
            }
            foreach (var type in binding.Mediators)
            {
                var mediator = (Mediator)view.gameObject.AddComponent(type);
                mediators.Add(mediator);
                _injector.Inject(mediator, view);
                mediator.PreRegister();
                mediator.OnRegister();
            }
        }
    }
}
