// Stand-in for UnityEngine's core services: Debug (a log file), Time (game time), Application (the
// persistent data folder from PERSISTENT_DATA_PATH), PlayerPrefs (a file), Resources (a folder beside
// the program, blank placeholders for art), JsonUtility (Newtonsoft.Json with Unity's field rules),
// math types, audio and the yield instructions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class Debug
    {
        static StreamWriter writer;

        public static void Log(object message)
        {
            if (writer == null)
                writer = new StreamWriter(Path.Combine(Application.persistentDataPath, "Player.log"), true) { AutoFlush = true };
            writer.WriteLine(message);
        }
        public static void LogError(object message) { Log("Error: " + message); }

        internal static void Close()
        {
            writer?.Dispose();
            writer = null;
        }
    }

    public static class Time
    {
        internal static double now;
        public static float deltaTime { get; internal set; }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180.0);
        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static float Cos(float f) { return (float)Math.Cos(f); }
        public static float Clamp01(float v) { return v < 0 ? 0 : v > 1 ? 1 : v; }
    }

    public static class Random
    {
        static System.Random rnd = new System.Random();
        public static int Range(int min, int max) { return max <= min ? min : rnd.Next(min, max); }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public override string ToString() { return string.Format("({0:F1}, {1:F1})", x, y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
        /// <summary>
        /// The angles are ignored and the same empty value as identity is returned, while Unity
        /// builds the rotation.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) { return new Quaternion(); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public enum RuntimePlatform { OSXPlayer = 1, IPhonePlayer = 8, LinuxPlayer = 13 }

    public static class Application
    {
        /// <summary>Addresses the game asked the phone's browser to open, oldest first.</summary>
        public static List<string> openedURLs = new List<string>();

        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "unity-standin");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// This always reports LinuxPlayer, whatever machine runs it, where Unity reports the real
        /// platform.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        /// <summary>
        /// No browser opens, unlike Unity; the address is only logged and kept in openedURLs.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
            openedURLs.Add(url);
        }
    }

    public static class PlayerPrefs
    {
        class Store { public Dictionary<string, int> ints = new Dictionary<string, int>(); public Dictionary<string, string> strings = new Dictionary<string, string>(); }
        static Store store;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Store Data
        {
            get
            {
                if (store == null)
                    store = File.Exists(FilePath) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(FilePath)) : new Store();
                return store;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { return Data.ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { Data.ints[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return Data.strings.TryGetValue(key, out string v) ? v : defaultValue; }
        public static void SetString(string key, string value) { Data.strings[key] = value; }

        public static void Save()
        {
            if (store != null) File.WriteAllText(FilePath, JsonConvert.SerializeObject(store));
        }

        internal static void Reset() { store = null; }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class Sprite : Object { }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        /// <summary>The last clip any source played, for the player's screen.</summary>
        public static AudioClip lastPlayed;
        public AudioClip clip;
        /// <summary>
        /// Only the clip is recorded and no sound plays, unlike Unity.
        /// </summary>
        public void Play() { lastPlayed = clip; }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Load<Object>(path); }

        /// <summary>Data files load from the Resources folder; art the project does not ship loads as a
        /// blank placeholder named after its path. An empty path or a missing data file gives null.</summary>
        public static T Load<T>(string path) where T : Object
        {
            if (string.IsNullOrEmpty(path)) return null;
            if (typeof(T).IsAssignableFrom(typeof(TextAsset)))
            {
                string file = new[] { ".csv", ".txt" }.Select(e => Path.Combine(AppContext.BaseDirectory, "Resources", path + e)).FirstOrDefault(File.Exists);
                return file == null ? null : (T)(Object)new TextAsset { name = path, text = File.ReadAllText(file) };
            }
            var placeholder = (T)Activator.CreateInstance(typeof(T));
            placeholder.name = path;
            return placeholder;
        }

        /// <summary>
        /// This gives a one-element array holding the single placeholder or text asset, or a null
        /// element for a missing data file, while Unity returns every asset at the path, such as
        /// each sprite of a sheet, or an empty array when there is none.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object { return new[] { Load<T>(path) }; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public static class JsonUtility
    {
        class UnityRules : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type type)
            {
                var fields = new List<MemberInfo>();
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                    fields.InsertRange(0, t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(Serialized));
                return fields;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization ms)
            {
                JsonProperty p = base.CreateProperty(member, ms);
                p.Readable = p.Writable = true;
                return p;
            }

            protected override JsonObjectContract CreateObjectContract(Type type)
            {
                JsonObjectContract c = base.CreateObjectContract(type);
                if (type.GetConstructor(Type.EmptyTypes) == null)
                    c.OverrideCreator = args => System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
                c.CreatorParameters.Clear();
                return c;
            }
        }

        /// <summary>Unity's rule, for saving and for Instantiate: public or [SerializeField], not
        /// [NonSerialized], not readonly.</summary>
        internal static bool Serialized(FieldInfo f)
        {
            // Only access and attributes are checked; Unity also skips fields of types it cannot
            // serialize, such as dictionaries, so here those fields are saved and copied by
            // Instantiate.
            return (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly;
        }

        static JsonSerializerSettings settings = new JsonSerializerSettings { ContractResolver = new UnityRules() };

        public static string ToJson(object obj) { return JsonConvert.SerializeObject(obj, settings); }
        public static T FromJson<T>(string json) { return JsonConvert.DeserializeObject<T>(json, settings); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction { }

    public abstract class CustomYieldInstruction : System.Collections.IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal Func<bool> doneCheck;
        public bool isDone { get { return doneCheck(); } }
    }
}

namespace UnityEngine.SceneManagement { internal class NamespaceMarker { } }
namespace UnityEngine.Serialization { internal class NamespaceMarker { } }
namespace UnityEngine.SocialPlatforms.GameCenter { internal class NamespaceMarker { } }
namespace UnityEngine.Advertisements { internal class NamespaceMarker { } }
