// Stand-in for the Unity engine: value types, time, input, platform, logging, PlayerPrefs and Resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
        public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object o) { return o is Vector3 v && v == this; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
        public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")"; }
    }

    /// <summary>A rotation kept as Euler angles (the scripts only set and read angles).</summary>
    public struct Quaternion
    {
        Vector3 euler;
        public static Quaternion identity { get { return new Quaternion(); } }
        public static Quaternion Euler(Vector3 e) { return new Quaternion { euler = new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z)) }; }
        public static Quaternion Euler(float x, float y, float z) { return Euler(new Vector3(x, y, z)); }
        static float Wrap(float a) { a %= 360; return a < 0 ? a + 360 : a; }
        public Vector3 eulerAngles { get { return euler; } set { this = Euler(value); } }
        /// <summary>
        /// Rotations combine by adding Euler angles, unlike Unity's quaternion product; they agree
        /// for turns about one shared axis, e.g. 30 and 50 degrees about y give 80.
        /// </summary>
        public static Quaternion operator *(Quaternion a, Quaternion b) { return Euler(a.euler + b.euler); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color Lerp(Color x, Color y, float t)
        {
            return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
        }
        public override string ToString() { return "RGBA(" + r.ToString("F3") + ", " + g.ToString("F3") + ", " + b.ToString("F3") + ", " + a.ToString("F3") + ")"; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Mathf
    {
        public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
        public static int Clamp(int v, int min, int max) { return v < min ? min : v > max ? max : v; }
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
    }

    public static class Random
    {
        /// <summary>
        /// Unlike Unity, the generator can be seeded from the GAME_SEED environment variable; a
        /// value int.Parse cannot read throws when the class is first used.
        /// </summary>
        static System.Random rng = Seeded();
        static System.Random Seeded()
        {
            string seed = Environment.GetEnvironmentVariable("GAME_SEED");
            return string.IsNullOrEmpty(seed) ? new System.Random() : new System.Random(int.Parse(seed));
        }
        public static void InitState(int seed) { rng = new System.Random(seed); }
        /// <summary>Unity's int range: the upper bound is excluded (and min is returned when max &lt;= min).</summary>
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
        /// <summary>
        /// NextDouble stays below 1, so max is never returned, whereas Unity's float Range may
        /// return max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
        public static float value { get { return (float)rng.NextDouble(); } }
        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                    if (v.magnitude <= 1) return v;
                }
            }
        }
    }

    public static class Time
    {
        public const float FrameTime = 1 / 30f;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale = 1;
        internal static void Reset() { time = deltaTime = realtimeSinceStartup = 0; frameCount = 0; timeScale = 1; }
        /// <summary>
        /// Each call is one frame of a fixed 1/30 s, scaled by timeScale for time and deltaTime but
        /// not for realtimeSinceStartup, where Unity measures real elapsed time.
        /// </summary>
        internal static void Advance()
        {
            frameCount++;
            deltaTime = FrameTime * timeScale;
            time += deltaTime;
            realtimeSinceStartup += FrameTime;
        }
    }

    public static class Screen
    {
        public static int width { get { return 720; } }
        public static int height { get { return 1280; } }
    }

    public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum Space { World, Self }

    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
                path = Path.GetFullPath(string.IsNullOrEmpty(path) ? "save" : path);
                Directory.CreateDirectory(path);
                return path;
            }
        }
        public static RuntimePlatform platform
        {
            get { return Environment.GetEnvironmentVariable("GAME_PLATFORM") == "IPhonePlayer" ? RuntimePlatform.IPhonePlayer : RuntimePlatform.Android; }
        }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static bool isPlaying { get { return true; } }
        public static int targetFrameRate = -1;
        public static void OpenURL(string url) { Console.WriteLine("open url: " + url); }
        public static void Quit() { Engine.DoQuit(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine(message); }
    }

    public enum KeyCode { None, Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>What the host feeds in for one frame: keys held down, the mouse and touches.</summary>
    public static class Input
    {
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly HashSet<int> mouseDown = new HashSet<int>(), mouseUp = new HashSet<int>();
        public static Touch[] touches = new Touch[0];
        public static Vector3 mousePosition;
        public static int touchCount { get { return touches.Length; } }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return mouseDown.Contains(button); }
        public static bool GetMouseButtonUp(int button) { return mouseUp.Contains(button); }
        internal static void Clear() { keysDown.Clear(); mouseDown.Clear(); mouseUp.Clear(); touches = new Touch[0]; }
    }

    /// <summary>Kept in memory, written by Save (and on quit) to PlayerPrefs.json in the data path.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs;
        static string file { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
        static Dictionary<string, object> Prefs
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, object>();
                // Unlike Unity's typed storage, types are guessed from the JSON text: a number
                // with '.' or 'E' becomes a float and any other number an int, so 3 loads as int
                // and 3.0 as float.
                if (File.Exists(file))
                    foreach (JsonProperty p in JsonDocument.Parse(File.ReadAllText(file)).RootElement.EnumerateObject())
                        prefs[p.Name] = p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString()
                            : p.Value.GetRawText().Contains('.') || p.Value.GetRawText().Contains('E') ? (object)p.Value.GetSingle() : p.Value.GetInt32();
                return prefs;
            }
        }
        /// <summary>Forgets what is in memory, so the next read comes from the data path's file.</summary>
        public static void Reload() { prefs = null; }
        public static int GetInt(string key, int value = 0) { return Prefs.TryGetValue(key, out object v) && v is int i ? i : value; }
        public static float GetFloat(string key, float value = 0) { return Prefs.TryGetValue(key, out object v) ? v is float f ? f : v is int i ? i : value : value; }
        public static string GetString(string key, string value = "") { return Prefs.TryGetValue(key, out object v) && v is string s ? s : value; }
        public static void SetInt(string key, int value) { Prefs[key] = value; }
        public static void SetFloat(string key, float value) { Prefs[key] = value; }
        public static void SetString(string key, string value) { Prefs[key] = value ?? ""; }
        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static void DeleteKey(string key) { Prefs.Remove(key); }
        public static void DeleteAll() { Prefs.Clear(); }
        public static void Save()
        {
            Dictionary<string, object> all = Prefs;
            using (var stream = File.Create(file))
            using (var json = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = true, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
            {
                json.WriteStartObject();
                foreach (var p in all)
                {
                    if (p.Value is string s) json.WriteString(p.Key, s);
                    else if (p.Value is int i) json.WriteNumber(p.Key, i);
                    else { json.WritePropertyName(p.Key); json.WriteRawValue(((float)p.Value).ToString("0.0######", System.Globalization.CultureInfo.InvariantCulture)); }
                }
                json.WriteEndObject();
            }
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public Vector2 mainTextureOffset;
        /// <summary>
        /// The property name is ignored in both methods, so every colour property shares one value,
        /// unlike a Unity material.
        /// </summary>
        public Color GetColor(string property) { return color; }
        public void SetColor(string property, Color value) { color = value; }
    }

    /// <summary>Text assets are the files src/Resources/&lt;path&gt;.txt (copied beside the program); art and sound are blank placeholders.</summary>
    public static class Resources
    {
        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        static TextAsset Text(string path)
        {
            string file = Path.Combine(Root, path + ".txt");
            return File.Exists(file) ? new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) } : null;
        }

        /// <summary>
        /// A missing text file yields a placeholder AudioClip named by the path rather than Unity's
        /// null.
        /// </summary>
        public static Object Load(string path)
        {
            return (Object)Text(path) ?? new AudioClip { name = path };
        }
        public static Object Load(string path, Type type)
        {
            if (type == typeof(TextAsset)) return Text(path);
            // Any non-text type gets a fresh blank object named by the path whether or not such an
            // asset exists, where Unity returns null.
            Object o = (Object)Activator.CreateInstance(type, true);
            o.name = path;
            return o;
        }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static T[] LoadAll<T>(string folder) where T : Object
        {
            string dir = Path.Combine(Root, folder);
            if (!Directory.Exists(dir)) return new T[0];
            return Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => (T)Load(Path.Combine(folder, Path.GetFileNameWithoutExtension(f)), typeof(T))).ToArray();
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public class WaitForEndOfFrame { }

    public static class TouchScreenKeyboard
    {
        public static bool hideInput;
    }

    public static class GUI
    {
        public static void Label(Rect position, string text) { Engine.Labels.Add(text); }
    }
}
