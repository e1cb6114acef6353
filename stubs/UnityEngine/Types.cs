// Stand-in for the Unity engine: values, the device (set by the host), time, scenes, saved
// preferences, resources, sound and yields, with only the members the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        /// <summary>
        /// Components must match exactly, whereas Unity's == on Vector3 treats vectors within a
        /// tiny distance of each other as equal.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object o) { return o is Vector3 v && v == this; }
        public override int GetHashCode() { return HashCode.Combine(x, y, z); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color black { get { return new Color(0, 0, 0); } }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a); }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) { return Math.Max(min, Math.Min(max, value)); }
        public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
    }

    public static class Debug
    {
        /// <summary>Unity's log is for developers; a player sees none of it.</summary>
        public static void Log(object message) { }
    }

    public static class Time
    {
        static float _timeScale = 1;
        public static float time { get { return (float)Engine.time; } }
        public static float deltaTime { get; internal set; }
        public static float timeScale
        {
            get { return _timeScale; }
            set { if (_timeScale != value) { _timeScale = value; Engine.Report(null, "time scale " + value); } }
        }
        internal static void Reset() { _timeScale = 1; deltaTime = 0; }
    }

    public static class Screen
    {
        public static int width { get; set; }
        public static int height { get; set; }
        public static float dpi { get; set; }
        internal static void Reset() { width = 1080; height = 1920; dpi = 420; }
    }

    public enum KeyCode { Escape }
    public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }

    public static class Input
    {
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static bool mouseDown;
        public static Vector3 mousePosition { get; set; }
        public static DeviceOrientation deviceOrientation { get; set; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        /// <summary>The host presses a key or taps the screen for the next frame.</summary>
        public static void PressKey(KeyCode key) { keysDown.Add(key); }
        public static void PressMouse() { mouseDown = true; }
        internal static void EndFrame() { keysDown.Clear(); mouseDown = false; }
        internal static void Reset() { EndFrame(); mousePosition = new Vector3(); deviceOrientation = DeviceOrientation.Portrait; }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum UserAuthorization { WebCam = 1, Microphone = 2 }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public static class Application
    {
        public static NetworkReachability internetReachability { get; set; }
        public static string persistentDataPath { get; set; }
        public static readonly HashSet<UserAuthorization> authorized = new HashSet<UserAuthorization>();

        public static bool HasUserAuthorization(UserAuthorization mode) { return authorized.Contains(mode); }
        public static void LoadLevel(string name) { Engine.LoadLevel(name); }
        public static AsyncOperation LoadLevelAdditiveAsync(string name) { return Engine.LoadAdditive(name); }
        public static void OpenURL(string url) { Engine.Report(null, "URL opened: " + url); }

        internal static void Reset()
        {
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            authorized.Clear();
            authorized.Add(UserAuthorization.WebCam);
        }
    }

    /// <summary>Saved in PlayerPrefs.json in the device folder (persistentDataPath).</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, string> Prefs()
        {
            if (prefs == null)
                prefs = File.Exists(FilePath)
                    ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                    : new Dictionary<string, string>();
            return prefs;
        }

        public static string GetString(string key) { return Prefs().TryGetValue(key, out string v) ? v : ""; }
        public static void SetString(string key, string value)
        {
            Prefs()[key] = value;
            // Every SetString rewrites the file at once, whereas Unity keeps changes in memory
            // until PlayerPrefs.Save is called or the application quits.
            File.WriteAllText(FilePath, JsonSerializer.Serialize(prefs));
            Engine.Report(null, "PlayerPrefs " + key + " = \"" + value + "\"");
        }
        internal static void Reset() { prefs = null; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, List<Object>> held = new Dictionary<string, List<Object>>();

        /// <summary>The host registers what its Resources folders hold.</summary>
        public static void Register(string path, Object asset)
        {
            if (!held.ContainsKey(path)) held[path] = new List<Object>();
            held[path].Add(asset);
        }
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static Object Load(string path, Type type)
        {
            return held.TryGetValue(path, out List<Object> assets) ? assets.FirstOrDefault(type.IsInstanceOfType) : null;
        }
        internal static void Reset() { held.Clear(); }
    }

    public class YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal System.Collections.IEnumerator routine;
        internal object wait;
        internal int since;
        internal double until;
        internal bool done;
    }

    public class Font : Object { }
    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            if (rect.x < 0 || rect.y < 0 || rect.x + rect.width > texture.width || rect.y + rect.height > texture.height)
                throw new ArgumentException("Could not create sprite (" + rect.x + ", " + rect.y + ", " + rect.width + ", " + rect.height + ") from a " + texture.width + "x" + texture.height + " texture.");
            return new Sprite { texture = texture, name = texture.name };
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play()
        {
            isPlaying = true;
            Report("playing " + (clip ? clip.name : "nothing"));
        }
        public void Pause()
        {
            isPlaying = false;
            Report("paused");
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value)
        {
            bools[name] = value;
            Report("animator " + name + " = " + value);
        }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
    }

    public class Material : Object
    {
        internal Component owner;
        Texture _mainTexture;
        public Texture mainTexture
        {
            get { return _mainTexture; }
            set
            {
                _mainTexture = value;
                owner?.Report("shows texture " + (value ? value.width + "x" + value.height : "none"));
            }
        }
    }

    public class Renderer : Component
    {
        Material _material;
        public Material material { get { return _material ?? (_material = new Material { owner = this }); } set { _material = value; } }
        /// <summary>
        /// sharedMaterial and material are the same object here, whereas in Unity reading material
        /// gives the renderer its own copy of the shared material.
        /// </summary>
        public Material sharedMaterial { get { return material; } set { material = value; } }
    }

    public class SpriteRenderer : Renderer
    {
        Color _color = new Color(1, 1, 1);
        public Color color
        {
            get { return _color; }
            set { if (!_color.Equals(value)) { _color = value; Report("color " + value); } }
        }
    }

    public class TouchScreenKeyboard
    {
        /// <summary>The keyboard open on the phone, for the host to type on.</summary>
        public static TouchScreenKeyboard current { get; private set; }
        public static bool visible { get { return current != null; } }
        public string text;
        public bool active
        {
            get { return current == this; }
            set { if (!value && current == this) { current = null; Engine.Report(null, "keyboard closed"); } }
        }
        public static TouchScreenKeyboard Open(string text)
        {
            current = new TouchScreenKeyboard { text = text };
            Engine.Report(null, "keyboard opened");
            return current;
        }
        internal static void Reset() { current = null; }
    }

    /// <summary>A real ICMP echo; each look at isDone gives the answer up to one frame of real time.</summary>
    public sealed class Ping
    {
        /// <summary>Set by the host: the network holds every answer back.</summary>
        public static bool answersHeld;
        readonly System.Threading.Tasks.Task<System.Net.NetworkInformation.PingReply> reply;

        public Ping(string address)
        {
            reply = new System.Net.NetworkInformation.Ping().SendPingAsync(address, 2000);
        }
        public bool isDone
        {
            get
            {
                if (answersHeld) return false;
                try { reply.Wait(TimeSpan.FromSeconds(Engine.FrameTime)); } catch (AggregateException) { return false; }
                return reply.IsCompletedSuccessfully && reply.Result.Status == System.Net.NetworkInformation.IPStatus.Success;
            }
        }
    }

    public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
    public enum iPhoneMovieControlMode { Full, Minimal, CancelOnTouch, Hidden }

    public static class Handheld
    {
        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode mode)
        {
            Engine.Report(null, "movie played: " + path);
        }
    }

    public static class iPhoneUtils
    {
        public static void PlayMovie(string path, Color bgColor, iPhoneMovieControlMode mode)
        {
            Engine.Report(null, "movie played: " + path);
        }
    }
}
