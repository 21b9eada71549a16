// Replacement of the outside IoC framework's contexts, written from the game's calls: a context
// made in a root's Awake makes its binders, maps its bindings and launches; the first context is
// Context.firstContext and later ones share its cross-context bindings; a destroyed ContextView
// removes its context.
using System;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace strange.extensions.context.api
{
    [Flags]
    public enum ContextStartupFlags
    {
        AUTOMATIC = 0,
        MANUAL_MAPPING = 1,
        MANUAL_LAUNCH = 2,
    }

    public interface IContext
    {
        object contextView { get; }
    }
}

namespace strange.extensions.context.impl
{
    using strange.extensions.context.api;

    public class Context : IContext
    {
        public static IContext firstContext;

        public Context(object view) : this(view, ContextStartupFlags.AUTOMATIC) { }

        public Context(object view, ContextStartupFlags flags)
        {
            contextView = view;
            // A context becomes firstContext only while none is set; StrangeIoC also replaces a
            // first context whose view is gone and adds each later context to the first one.
            if (firstContext == null)
            {
                firstContext = this;
            }
            addCoreComponents();
            if ((flags & ContextStartupFlags.MANUAL_MAPPING) == 0)
            {
                mapBindings();
                if ((flags & ContextStartupFlags.MANUAL_LAUNCH) == 0)
                {
                    Launch();
                }
            }
        }

        public object contextView { get; private set; }

        protected virtual void addCoreComponents() { }
        protected virtual void mapBindings() { }
        /// <summary>
        /// Launch does nothing here, while StrangeIoC's MVCSContext dispatches its START context
        /// event when it launches.
        /// </summary>
        public virtual void Launch() { }

        internal virtual void OnRemove()
        {
            if (firstContext == this)
            {
                firstContext = null;
                InjectionBinder.Cross.Clear();
            }
        }
    }

    public class CrossContext : Context
    {
        internal InjectionBinder _injectionBinder;

        public CrossContext(object view) : base(view) { }
        public CrossContext(object view, ContextStartupFlags flags) : base(view, flags) { }

        public ICrossContextInjectionBinder injectionBinder { get { return _injectionBinder; } }

        protected override void addCoreComponents()
        {
            _injectionBinder = new InjectionBinder(GetType().Name);
        }
    }

    public class MVCSContext : CrossContext
    {
        private CommandBinder _commandBinder;
        internal MediationBinder _mediationBinder;

        public MVCSContext(object view) : base(view) { }
        public MVCSContext(object view, ContextStartupFlags flags) : base(view, flags) { }

        public ICommandBinder commandBinder { get { return _commandBinder; } }
        public IMediationBinder mediationBinder { get { return _mediationBinder; } }

        protected override void addCoreComponents()
        {
            base.addCoreComponents();
            _commandBinder = new CommandBinder(_injectionBinder);
            _mediationBinder = new MediationBinder(_injectionBinder);
        }
    }

    /// <summary>The root of a context; destroying it removes the context.</summary>
    public class ContextView : MonoBehaviour
    {
        public IContext context { get; set; }

        protected virtual void OnDestroy()
        {
            (context as Context)?.OnRemove();
        }
    }
}
