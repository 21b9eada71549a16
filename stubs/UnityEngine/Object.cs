// Engine stand-in: a plain replacement of the game engine's object model (objects, components,
// hierarchy, activation and lifecycle messages). No rendering, physics or audio output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool _destroyed;
        private string _name;

        public virtual string name { get { return _name; } set { _name = value; } }

        internal static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o._destroyed;
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b))
            {
                return IsNull(a) && IsNull(b);
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : ReferenceEquals(other, null) && IsNull(this);
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        /// <summary>
        /// Deferred to the end of the frame, as the engine does.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Destroy(obj, 0);
        }

        public static void Destroy(Object obj, float t)
        {
            if (!IsNull(obj))
            {
                Engine.QueueDestroy(obj, Time.time + t);
            }
        }

        /// <summary>
        /// Clones a GameObject hierarchy with its components; references inside the clone point
        /// to the cloned objects.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var source = original as GameObject ?? (original as Component)?.gameObject;
            // Only a GameObject or a Component can be cloned in this stub, and any other Object
            // throws ArgumentException. Unity's Instantiate also clones other objects, such as a
            // ScriptableObject.
            if (source == null)
            {
                throw new ArgumentException("Instantiate needs a GameObject or a Component");
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = GameObject.CloneTree(source, null, map);
            foreach (var pair in map.ToList())
            {
                if (pair.Key is Component from)
                {
                    Engine.CopySerialized(from, (Component)pair.Value, map);
                }
            }
            copy.name = source.name + "(Clone)";
            Engine.AddRoot(copy);
            copy.RefreshActive();
            return (T)map[original];
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _activeSelf = true;
        internal bool _activeInHierarchy;
        internal bool _isAsset;

        public GameObject() : this("New Game Object") { }

        /// <summary>
        /// A Transform subclass among the components (RectTransform) takes the Transform's place.
        /// </summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            AddComponentInternal(components.FirstOrDefault(t => typeof(Transform).IsAssignableFrom(t)) ?? typeof(Transform));
            Engine.AddRoot(this);
            foreach (var type in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
            {
                AddComponent(type);
            }
        }

        private GameObject(string name, bool root)
        {
            this.name = name;
        }

        public Transform transform { get { return (Transform)_components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return _activeSelf; } }
        public bool activeInHierarchy { get { return _activeInHierarchy; } }

        public void SetActive(bool value)
        {
            _activeSelf = value;
            RefreshActive();
        }

        internal bool ShouldBeActive()
        {
            if (!_activeSelf || _isAsset || _destroyed)
            {
                return false;
            }
            var parent = transform.parent;
            return parent == null ? Engine.IsRoot(this) : parent.gameObject._activeInHierarchy;
        }

        /// <summary>
        /// Parent first, depth first: Awake (once) and OnEnable on activation, OnDisable on
        /// deactivation.
        /// </summary>
        internal void RefreshActive()
        {
            bool now = ShouldBeActive();
            if (now != _activeInHierarchy)
            {
                _activeInHierarchy = now;
                foreach (var component in _components.ToArray())
                {
                    if (component is Behaviour behaviour)
                    {
                        behaviour.OnActiveChanged(now);
                    }
                }
            }
            foreach (var child in transform._children.ToArray())
            {
                child.gameObject.RefreshActive();
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(required.m_Type) == null)
                {
                    AddComponent(required.m_Type);
                }
            }
            var component = AddComponentInternal(type);
            if (component is Behaviour behaviour && _activeInHierarchy)
            {
                behaviour.OnActiveChanged(true);
            }
            return component;
        }

        private Component AddComponentInternal(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component._gameObject = this;
            _components.Add(component);
            return component;
        }

        public Component GetComponent(Type type)
        {
            return _components.FirstOrDefault(c => !c._destroyed && type.IsInstanceOfType(c));
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        /// <summary>
        /// Self first, then depth first; inactive children are skipped.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            Collect(this, found, true);
            return found.ToArray();
        }

        private static void Collect<T>(GameObject go, List<T> found, bool self)
        {
            if (!self && !go._activeSelf)
            {
                return;
            }
            found.AddRange(go._components.Where(c => !c._destroyed).OfType<T>());
            foreach (var child in go.transform._children)
            {
                Collect(child.gameObject, found, false);
            }
        }

        public void SendMessage(string methodName)
        {
            foreach (var component in _components.ToArray())
            {
                if (component is Behaviour b)
                {
                    b.Send(methodName);
                }
            }
        }

        internal static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name, false) { _activeSelf = source._activeSelf };
            map[source] = copy;
            foreach (var component in source._components)
            {
                var clone = (Component)Activator.CreateInstance(component.GetType(), true);
                clone._gameObject = copy;
                copy._components.Add(clone);
                map[component] = clone;
            }
            copy.transform._parent = parent;
            parent?._children.Add(copy.transform);
            foreach (var child in source.transform._children)
            {
                CloneTree(child.gameObject, copy.transform, map);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        [NonSerialized]
        internal GameObject _gameObject;

        public GameObject gameObject { get { return _gameObject; } }
        public Transform transform { get { return _gameObject.transform; } }

        public override string name { get { return _gameObject.name; } set { _gameObject.name = value; } }

        public T GetComponent<T>() { return _gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return _gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return _gameObject.GetComponentsInChildren<T>(); }
    }

    public class Transform : Component, IEnumerable
    {
        [NonSerialized]
        internal Transform _parent;
        internal readonly List<Transform> _children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Transform parent { get { return _parent; } set { SetParent(value); } }
        public int childCount { get { return _children.Count; } }
        public Transform GetChild(int index) { return _children[index]; }
        public IEnumerator GetEnumerator() { return _children.ToList().GetEnumerator(); }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        /// <summary>
        /// This stub ignores worldPositionStays and never changes the local position, rotation or
        /// scale on reparenting. Unity, when the flag is true, recomputes the local values so that
        /// the object keeps its world position.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (_parent != null)
            {
                _parent._children.Remove(this);
            }
            else
            {
                Engine.RemoveRoot(gameObject);
            }
            _parent = parent;
            if (parent != null)
            {
                parent._children.Add(this);
            }
            else
            {
                Engine.AddRoot(gameObject);
            }
            gameObject.RefreshActive();
        }

        private List<Transform> Siblings { get { return _parent != null ? _parent._children : null; } }

        /// <summary>
        /// A root object always gets 0 here, and SetSiblingIndex leaves it where it is. Unity keeps
        /// an order for root objects in the scene, so there they have their own index and can be
        /// moved.
        /// </summary>
        public int GetSiblingIndex()
        {
            return Siblings?.IndexOf(this) ?? 0;
        }

        public void SetSiblingIndex(int index)
        {
            var siblings = Siblings;
            if (siblings == null)
            {
                return;
            }
            siblings.Remove(this);
            siblings.Insert(Mathf.Clamp(index, 0, siblings.Count), this);
        }

        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
    }

    public class RectTransform : Transform { }

    public class Behaviour : Component
    {
        private bool _enabled = true;
        [NonSerialized]
        internal bool _awoken;
        [NonSerialized]
        internal bool _started;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value)
                {
                    return;
                }
                _enabled = value;
                if (_awoken && gameObject.activeInHierarchy)
                {
                    Send(value ? "OnEnable" : "OnDisable");
                }
            }
        }

        public bool isActiveAndEnabled { get { return _enabled && !_destroyed && gameObject.activeInHierarchy; } }

        internal void OnActiveChanged(bool active)
        {
            if (active && !_awoken)
            {
                _awoken = true;
                Send("Awake");
            }
            if (_enabled && !_destroyed)
            {
                if (!active)
                {
                    (this as MonoBehaviour)?.StopAllCoroutines();
                }
                Send(active ? "OnEnable" : "OnDisable");
            }
        }

        /// <summary>
        /// Calls the most-derived declaration of a parameterless message, private ones too; a
        /// message that returns IEnumerator runs as a coroutine. Exceptions are logged.
        /// </summary>
        internal void Send(string message)
        {
            var method = Engine.FindMessage(GetType(), message);
            if (method == null)
            {
                return;
            }
            Engine.Guard(() =>
            {
                var result = method.Invoke(this, null);
                if (result is IEnumerator routine && this is MonoBehaviour mono)
                {
                    mono.StartCoroutine(routine);
                }
            });
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> _coroutines = new List<Coroutine>();

        /// <summary>
        /// Runs to the first yield at once; later steps run each frame.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(routine, this);
            _coroutines.Add(coroutine);
            Engine.AddCoroutine(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var coroutine in _coroutines.Where(c => c._routine == routine).ToList())
            {
                coroutine.Stop();
            }
        }

        public void StopAllCoroutines()
        {
            foreach (var coroutine in _coroutines.ToList())
            {
                coroutine.Stop();
            }
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float _seconds;

        public WaitForSeconds(float seconds)
        {
            _seconds = seconds;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly IEnumerator _routine;
        private readonly MonoBehaviour _owner;
        private Func<bool> _waitUntil;
        internal bool _done;

        internal Coroutine(IEnumerator routine, MonoBehaviour owner)
        {
            _routine = routine;
            _owner = owner;
        }

        internal void Stop()
        {
            _done = true;
            _owner._coroutines.Remove(this);
        }

        /// <summary>
        /// Advances when what it waits for is over: a frame, some seconds or another coroutine.
        /// </summary>
        internal void Step()
        {
            if (_done || (_waitUntil != null && !_waitUntil()))
            {
                return;
            }
            bool more = false;
            Engine.Guard(() => more = _routine.MoveNext());
            if (!more)
            {
                Stop();
                return;
            }
            float start = Time.time;
            switch (_routine.Current)
            {
                case WaitForSeconds wait:
                    _waitUntil = () => Time.time - start >= wait._seconds - 1e-4f;
                    break;
                case Coroutine inner:
                    _waitUntil = () => inner._done;
                    break;
                default:
                    int frame = Time.frameCount;
                    _waitUntil = () => Time.frameCount > frame;
                    break;
            }
        }
    }
}
