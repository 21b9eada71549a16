// Engine stand-in: value types, static services (time, input, logging, application, prefs,
// resources) and the attributes the scripts use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public override string ToString() { return "(" + x + ", " + y + ")"; }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp(t, 0, 1);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        /// <summary>
        /// Compares each component exactly, whereas Unity's == also treats vectors that differ by a
        /// tiny amount as equal.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object other) { return other is Vector3 v && v == this; }
        public override int GetHashCode() { return HashCode.Combine(x, y, z); }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
    }

    public struct Color { }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
        public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
    }

    public static class Random
    {
        private static System.Random _random = new System.Random();

        /// <summary>Between min (inclusive) and max (inclusive).</summary>
        public static float Range(float min, float max) { return min + (float)_random.NextDouble() * (max - min); }

        /// <summary>Between min (inclusive) and max (exclusive).</summary>
        public static int Range(int min, int max) { return max <= min ? min : _random.Next(min, max); }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode { None, Escape, T }

    public static class Input
    {
        /// <summary>Set by the host for touch positions.</summary>
        public static Vector3 mousePosition { get; set; }

        public static bool GetKeyUp(KeyCode key) { return Engine._keysUp.Contains(key); }
    }

    public static class Debug
    {
        /// <summary>
        /// Comes from the host's Engine setting rather than from how the program was built.
        /// </summary>
        public static bool isDebugBuild { get { return Engine.IsDebugBuild; } }

        public static void Log(object message) { Console.Error.WriteLine("[log] " + message); }
        public static void LogWarning(object message) { Console.Error.WriteLine("[warning] " + message); }

        public static void LogError(object message)
        {
            // Unlike Unity, every error is also kept in Engine.Errors, which the tests read; a
            // null message is kept as null.
            Engine.Errors.Add(message?.ToString());
            Console.Error.WriteLine("[error] " + message);
        }

        /// <summary>
        /// Only the exception's type name and message reach the log, where Unity logs the exception
        /// itself with its stack trace.
        /// </summary>
        public static void LogException(Exception exception) { LogError(exception.GetType().Name + ": " + exception.Message); }
    }

    public static class Application
    {
        /// <summary>Queued; the scene's builder runs at the end of the frame.</summary>
        public static void LoadLevelAdditive(string name) { Engine.QueueLevel(name); }

        /// <summary>
        /// Only prints the URL to standard output, where Unity opens it in the browser.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("open url: " + url); }

        /// <summary>
        /// Only sets a flag for the host, whereas Unity's player shuts down.
        /// </summary>
        public static void Quit() { Engine.QuitRequested = true; }
    }

    /// <summary>
    /// Values are kept in a text file (one "key type value" a line), written on every change, so a
    /// later start sees them.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static string _file;
        private static readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        internal static void Open(string file)
        {
            _file = file;
            _values.Clear();
            if (file == null || !File.Exists(file))
            {
                return;
            }
            foreach (var parts in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(p => p.Length == 3))
            {
                _values[parts[0]] = parts[1] == "int" ? int.Parse(parts[2], CultureInfo.InvariantCulture) : (object)float.Parse(parts[2], CultureInfo.InvariantCulture);
            }
        }

        private static void Write()
        {
            if (_file != null)
            {
                File.WriteAllLines(_file, _values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "float") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
            }
        }

        private static void Set(string key, object value)
        {
            _values[key] = value;
            Write();
        }

        public static int GetInt(string key, int defaultValue) { return _values.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue) { return _values.TryGetValue(key, out var v) && v is float f ? f : defaultValue; }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }

        public static void DeleteKey(string key)
        {
            _values.Remove(key);
            Write();
        }

        /// <summary>Every key and value, for the host.</summary>
        public static IEnumerable<KeyValuePair<string, object>> All { get { return _values.OrderBy(p => p.Key).ToList(); } }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type)
        {
            return (ScriptableObject)Activator.CreateInstance(type, true);
        }
    }

    public class Sprite : Object { }

    /// <summary>
    /// Reads the Resources folder set by the host. "X.txt|csv|json" is a TextAsset, "X.asset" holds
    /// the full name of a ScriptableObject class, image files are blank Sprites. The same path gives
    /// the same object.
    /// </summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> _loaded = new Dictionary<string, Object>();

        static Resources()
        {
            Engine.Resetting += _loaded.Clear;
        }

        public static Object Load(string path)
        {
            return Load<Object>(path);
        }

        public static T Load<T>(string path) where T : Object
        {
            if (!_loaded.TryGetValue(path, out var asset))
            {
                string file = Files(Path.GetDirectoryName(path)).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path));
                asset = file == null ? null : Read(file);
                if (asset != null)
                {
                    _loaded[path] = asset;
                }
            }
            return asset as T;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            return Files(path).Select(f => Load<Object>(Path.Combine(path, Path.GetFileNameWithoutExtension(f)).Replace('\\', '/'))).OfType<T>().ToArray();
        }

        private static IEnumerable<string> Files(string folder)
        {
            string dir = Path.Combine(Engine.ResourcesFolder, folder ?? string.Empty);
            return Directory.Exists(dir) ? Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal) : Enumerable.Empty<string>();
        }

        private static Object Read(string file)
        {
            string name = Path.GetFileNameWithoutExtension(file);
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".txt":
                case ".csv":
                case ".json":
                    return new TextAsset { name = name, text = File.ReadAllText(file) };
                case ".asset":
                    string typeName = File.ReadAllText(file).Trim();
                    var type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName)).FirstOrDefault(t => t != null);
                    var asset = type == null ? null : ScriptableObject.CreateInstance(type);
                    if (asset != null)
                    {
                        asset.name = name;
                    }
                    return asset;
                case ".png":
                    return new Sprite { name = name };
                default:
                    return null;
            }
        }
    }

    /// <summary>Fills the public and [SerializeField] fields of a flat JSON object.</summary>
    public static class JsonUtility
    {
        public static T FromJson<T>(string json)
        {
            var result = (T)Activator.CreateInstance(typeof(T), true);
            using (var document = System.Text.Json.JsonDocument.Parse(json))
            {
                foreach (var property in document.RootElement.EnumerateObject())
                {
                    var field = typeof(T).GetField(property.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    if (field != null && (field.IsPublic || field.IsDefined(typeof(SerializeField), false)))
                    {
                        field.SetValue(result, System.Text.Json.JsonSerializer.Deserialize(property.Value.GetRawText(), field.FieldType));
                    }
                }
            }
            return result;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type m_Type;

        public RequireComponent(Type requiredComponent)
        {
            m_Type = requiredComponent;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ContextMenu : Attribute
    {
        public ContextMenu(string itemName) { }
    }
}
