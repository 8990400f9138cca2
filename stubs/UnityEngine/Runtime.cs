// Stand-in for Unity's runtime services: yield instructions, Time, Application, Resources, TextAsset, PlayerPrefs, Debug, Input, Screen, attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal MonoBehaviour owner;
        internal object wait;
        internal int frame;
        internal float until;
        internal bool done, endPhase;
    }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public class AsyncOperation : YieldInstruction
    {
        internal bool done;
        public bool isDone => done;
        /// <summary>
        /// Progress here is only 0 or 1, set by the done flag, whereas Unity reports fractional
        /// progress while an operation loads.
        /// </summary>
        public float progress => done ? 1f : 0f;
    }

    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static float unscaledDeltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        /// <summary>
        /// Follows the sum of the steps passed to Advance rather than a wall clock, as Unity's
        /// does, so it stands still between frames.
        /// </summary>
        public static float realtimeSinceStartup => unscaledTime;
        public static int frameCount { get; private set; }
        public static float fixedTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }
    }

    public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

    public static class Application
    {
        internal static bool quit;
        internal static string persistentPath = Path.Combine(Path.GetTempPath(), "StandInGame");
        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.Android;
        public static bool isPlaying => true;
        public static string persistentDataPath { get { Directory.CreateDirectory(persistentPath); return persistentPath; } }
        public static void Quit() { PlayerPrefs.Save(); quit = true; }
        public static void LoadLevel(string name) => Engine.LoadScene(name, false);
        public static AsyncOperation LoadLevelAsync(string name) => Engine.LoadScene(name, false);
        public static AsyncOperation LoadLevelAdditiveAsync(string name) => Engine.LoadScene(name, true);
    }

    public class TextAsset : Object
    {
        public string text => Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF');
        public byte[] bytes { get; internal set; }
    }

    public static class Resources
    {
        internal static string root = FindRoot();
        static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();

        static string FindRoot()
        {
            for (var d = new DirectoryInfo(Directory.GetCurrentDirectory()); d != null; d = d.Parent)
                if (Directory.Exists(Path.Combine(d.FullName, "Assets", "Resources"))) return Path.Combine(d.FullName, "Assets", "Resources");
            return Path.Combine(Directory.GetCurrentDirectory(), "Assets", "Resources");
        }

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path, Type type)
        {
            path = path.Replace('\\', '/');
            if (cache.TryGetValue((path, type), out var o) && o) return o;
            var name = Path.GetFileName(path);
            if (type == typeof(TextAsset))
            {
                var dir = Path.Combine(root, Path.GetDirectoryName(path) ?? "");
                var file = Directory.Exists(dir) ? Directory.GetFiles(dir).FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase)) : null;
                o = file == null ? null : new TextAsset { name = name, bytes = File.ReadAllBytes(file) };
            }
            else if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                // A model or effect prefab carries its Animation, and the scripts that the host names for its path.
                var g = new GameObject(name) { isAsset = true };
                g.AddComponent<Animation>();
                foreach (var t in EngineHost.PrefabResolver?.Invoke(path) ?? Type.EmptyTypes) g.AddComponent(t);
                o = type == typeof(GameObject) ? g : type == typeof(Transform) ? g.transform : type.IsAbstract ? null : g.GetComponent(type) ?? g.AddComponent(type);
            }
            else if (!type.IsAbstract)
            {
                o = (Object)Activator.CreateInstance(type, true);
                o.name = name;
            }
            return cache[(path, type)] = o;
        }
        public static T LoadAssetAtPath<T>(string path) where T : Object => (T)LoadAssetAtPath(path, typeof(T));
        public static Object LoadAssetAtPath(string path, Type type)
        {
            path = path.Replace('\\', '/');
            if (path.StartsWith("Assets/Resources/")) path = path.Substring(17);
            else if (path.StartsWith("Assets/")) path = path.Substring(7);
            return Load(Path.ChangeExtension(path, null), type);
        }
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { done = true };
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;
        static string File_ => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
        /// <summary>
        /// Prefs live as strings in a JSON file under the temporary-folder data path, read once on
        /// first use and written only by Save, not in Unity's per-platform store.
        /// </summary>
        static Dictionary<string, string> Prefs => prefs ??= File.Exists(File_) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(File_)) : new Dictionary<string, string>();

        public static int GetInt(string key, int def = 0) => Prefs.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : def;
        public static string GetString(string key, string def = "") => Prefs.TryGetValue(key, out var v) ? v : def;
        public static void SetInt(string key, int value) => Prefs[key] = value.ToString();
        public static void SetString(string key, string value) => Prefs[key] = value;
        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static void DeleteKey(string key) => Prefs.Remove(key);
        public static void Save() { if (prefs != null) File.WriteAllText(File_, JsonSerializer.Serialize(prefs)); }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
        public static void LogException(Exception e) => Console.Error.WriteLine("Exception: " + e);
    }

    public enum KeyCode
    {
        Escape = 27, Comma = 44, Period = 46, Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, D = 100, E, F, Q = 113, R, T = 116, W = 119, Z = 122,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9, LeftArrow = 276
    }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public TouchPhase phase { get; set; }
        public Vector2 deltaPosition { get; set; }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// No touches and no keys: touchCount is always 0 and GetKeyDown is false for every key,
        /// whereas Unity reports the device's input.
        /// </summary>
        public static int touchCount => 0;
        public static bool GetKeyDown(KeyCode key) => false;
        public static Touch GetTouch(int index) => default;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720, whereas Unity reports the actual screen or window size.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum Space { World, Self }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    /// <summary>
    /// Min and max are dropped here; Unity's RangeAttribute keeps them as fields.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { internal readonly Type type; public RequireComponent(Type type) { this.type = type; } }
}
