// Engine stand-in: the one host-facing class, which the real engine does not have. The host (the
// player, or a test) runs frames, registers one builder per scene name, releases keys, sets the
// prefs file and the resources folder, reads the quit flag and resets everything between runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        private static readonly List<GameObject> _roots = new List<GameObject>();
        private static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        private static readonly List<KeyValuePair<Object, float>> _destroyQueue = new List<KeyValuePair<Object, float>>();
        private static readonly List<string> _sceneQueue = new List<string>();
        private static readonly Dictionary<string, Action> _builders = new Dictionary<string, Action>();
        private static readonly Dictionary<string, MethodInfo> _messages = new Dictionary<string, MethodInfo>();
        internal static readonly HashSet<KeyCode> _keysUp = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> _released = new HashSet<KeyCode>();

        /// <summary>Every scene name asked for, in order.</summary>
        public static readonly List<string> RequestedScenes = new List<string>();

        /// <summary>Every error and exception logged since the last reset.</summary>
        public static readonly List<string> Errors = new List<string>();

        /// <summary>Raised by Reset, so other stand-ins can drop their own state.</summary>
        public static event Action Resetting;

        public static bool IsDebugBuild { get; set; }
        public static bool QuitRequested { get; internal set; }
        public static string PrefsFile { get { return PlayerPrefs._file; } set { PlayerPrefs.Open(value); } }
        public static string ResourcesFolder { get; set; } = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
        public static IEnumerable<GameObject> Roots { get { return _roots.ToList(); } }

        public static void RegisterScene(string name, Action builder)
        {
            _builders[name] = builder;
        }

        /// <summary>The key counts as released during the next frame.</summary>
        public static void ReleaseKey(KeyCode key)
        {
            _released.Add(key);
        }

        /// <summary>
        /// Marks a GameObject as an asset (a prefab): it is never in the scene, and its clones are.
        /// </summary>
        public static GameObject Prefab(GameObject go)
        {
            go.transform.SetParent(null);
            RemoveRoot(go);
            go._isAsset = true;
            go.RefreshActive();
            return go;
        }

        /// <summary>
        /// One frame: pending Starts, the frame's input (if any) and the Starts of what it enabled,
        /// Updates, coroutines, then the end of the frame (destroys and scene loads).
        /// </summary>
        public static void Step(float deltaTime, Action input = null)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Time.frameCount++;
            _keysUp.Clear();
            _keysUp.UnionWith(_released);
            _released.Clear();

            StartPending();
            if (input != null)
            {
                Guard(input);
                StartPending();
            }
            foreach (var behaviour in Behaviours().Where(b => b._started && b.isActiveAndEnabled))
            {
                behaviour.Send("Update");
            }
            foreach (var coroutine in _coroutines.ToList())
            {
                coroutine.Step();
            }
            _coroutines.RemoveAll(c => c._done);
            EndOfFrame();
        }

        /// <summary>Starts what is awake and enabled and has not started, before its first Update.</summary>
        private static void StartPending()
        {
            foreach (var behaviour in Behaviours().Where(b => b._awoken && !b._started && b.isActiveAndEnabled))
            {
                behaviour._started = true;
                behaviour.Send("Start");
            }
        }

        /// <summary>Runs frames of the given step for the given seconds.</summary>
        public static void Run(float seconds, float deltaTime = 0.05f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += deltaTime)
            {
                Step(deltaTime);
            }
        }

        private static void EndOfFrame()
        {
            var due = _destroyQueue.Where(p => p.Value <= Time.time + 1e-4f).ToList();
            foreach (var pair in due)
            {
                _destroyQueue.Remove(pair);
                DestroyNow(pair.Key);
            }
            while (_sceneQueue.Count > 0)
            {
                string scene = _sceneQueue[0];
                _sceneQueue.RemoveAt(0);
                // The builder runs on top of whatever already exists: this stub destroys none of
                // the current objects when a scene loads, unlike a single-mode scene load in
                // Unity, which destroys the objects of the scene it replaces.
                if (_builders.TryGetValue(scene, out var builder))
                {
                    Guard(builder);
                }
                else
                {
                    Debug.LogError("Level '" + scene + "' couldn't be loaded because it has not been added to the build settings.");
                }
            }
        }

        /// <summary>
        /// Destroys every object (with their OnDestroy), clears queues, time, keys, prefs file and
        /// errors.
        /// </summary>
        public static void Reset()
        {
            foreach (var root in _roots.ToList())
            {
                DestroyNow(root);
            }
            _roots.Clear();
            _coroutines.Clear();
            _destroyQueue.Clear();
            _sceneQueue.Clear();
            _builders.Clear();
            _keysUp.Clear();
            _released.Clear();
            RequestedScenes.Clear();
            Errors.Clear();
            Time.time = 0;
            Time.deltaTime = 0;
            Time.frameCount = 0;
            QuitRequested = false;
            IsDebugBuild = false;
            Input.mousePosition = Vector3.zero;
            PlayerPrefs.Open(null);
            Resetting?.Invoke();
        }

        public static IEnumerable<GameObject> AllObjects()
        {
            var all = new List<GameObject>();
            foreach (var root in _roots.ToList())
            {
                AddTree(root, all);
            }
            return all;
        }

        private static void AddTree(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (var child in go.transform._children.ToList())
            {
                AddTree(child.gameObject, all);
            }
        }

        private static IEnumerable<Behaviour> Behaviours()
        {
            return AllObjects().SelectMany(g => g._components).OfType<Behaviour>().ToList();
        }

        internal static void AddRoot(GameObject go)
        {
            if (!_roots.Contains(go) && !go._isAsset)
            {
                _roots.Add(go);
            }
        }

        internal static void RemoveRoot(GameObject go) { _roots.Remove(go); }
        internal static bool IsRoot(GameObject go) { return _roots.Contains(go); }
        internal static void AddCoroutine(Coroutine coroutine) { _coroutines.Add(coroutine); }

        internal static void QueueLevel(string name)
        {
            RequestedScenes.Add(name);
            _sceneQueue.Add(name);
        }

        internal static void QueueDestroy(Object obj, float at)
        {
            _destroyQueue.Add(new KeyValuePair<Object, float>(obj, at));
        }

        private static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj))
            {
                return;
            }
            if (obj is GameObject go)
            {
                foreach (var child in go.transform._children.ToList())
                {
                    DestroyNow(child.gameObject);
                }
                foreach (var component in go._components.ToList())
                {
                    DestroyComponent(component);
                }
                go._destroyed = true;
                go._activeInHierarchy = false;
                go.transform._parent?._children.Remove(go.transform);
                _roots.Remove(go);
            }
            else if (obj is Component component)
            {
                DestroyComponent(component);
                component.gameObject._components.Remove(component);
            }
            else
            {
                obj._destroyed = true;
            }
        }

        private static void DestroyComponent(Component component)
        {
            if (component is Behaviour b && b._awoken)
            {
                if (b.isActiveAndEnabled)
                {
                    b.Send("OnDisable");
                }
                (b as MonoBehaviour)?.StopAllCoroutines();
                b.Send("OnDestroy");
            }
            component._destroyed = true;
        }

        /// <summary>Runs a callback as the engine does: an exception is logged, not thrown.</summary>
        public static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
            }
        }

        internal static MethodInfo FindMessage(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            if (_messages.TryGetValue(key, out var found))
            {
                return found;
            }
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (found != null)
                {
                    break;
                }
            }
            _messages[key] = found;
            return found;
        }

        /// <summary>
        /// Copies the serialized fields (public or [SerializeField], and the engine components' own
        /// values) of a component to its clone, pointing references inside the cloned hierarchy at
        /// their clones.
        /// </summary>
        internal static void CopySerialized(object from, object to, Dictionary<object, object> map)
        {
            for (var t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Object).Assembly;
                foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool engineValue = engineType && !field.IsDefined(typeof(NonSerializedAttribute), false)
                        && (field.FieldType.IsValueType || field.FieldType == typeof(string) || typeof(Object).IsAssignableFrom(field.FieldType));
                    // A public field is always copied here, even when it is marked [NonSerialized]
                    // or is readonly. Unity's Instantiate does not carry such fields over to the
                    // clone, which keeps their default values instead.
                    if (field.IsPublic || field.IsDefined(typeof(SerializeField), false) || engineValue)
                    {
                        field.SetValue(to, CloneValue(field.GetValue(from), map));
                    }
                }
            }
        }

        private static object CloneValue(object value, Dictionary<object, object> map)
        {
            if (value == null)
            {
                return null;
            }
            if (value is Object)
            {
                return map.TryGetValue(value, out var mapped) ? mapped : value;
            }
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(CloneValue(array.GetValue(i), map), i);
                }
                return copy;
            }
            var type = value.GetType();
            if (type.IsClass && type != typeof(string) && type.IsDefined(typeof(SerializableAttribute), false))
            {
                var copy = Activator.CreateInstance(type, true);
                CopySerialized(value, copy, map);
                return copy;
            }
            return value;
        }
    }
}
