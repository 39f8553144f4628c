// Stand-in for the rest of the Unity engine surface that the game's scripts call: time, screen, input, GUI,
// application and scene loading, PlayerPrefs, cameras, audio, animation, physics bodies, line renderers and
// assets. Not Unity's code: it keeps the values the engine would give and writes to Host.Log what a device
// would show (ads, URLs, quitting).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsEditor, Android, IPhonePlayer, WP8Player }
    public enum KeyCode { None, Space, Escape, A }
    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Screen
    {
        public static int width => Host.ScreenWidth;
        public static int height => Host.ScreenHeight;
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static readonly HashSet<string> held = new HashSet<string>(), up = new HashSet<string>();
        internal static readonly List<Touch> touches = new List<Touch>();
        public static bool GetKey(KeyCode key) => GetKey(key.ToString());
        public static bool GetKey(string name) => held.Contains(name.ToLowerInvariant());
        public static bool GetKeyUp(KeyCode key) => up.Contains(key.ToString().ToLowerInvariant());
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
    }

    // OnGUI calls are recorded for the host; a button answers a touch that began inside it (GUI y runs from the top).
    public static class GUI
    {
        public static void Label(Rect position, string text) => Host.Drawn.Add("Label " + position + " " + text);
        public static void DrawTexture(Rect position, Texture image) => Host.Drawn.Add("DrawTexture " + position + " " + image?.name);

        public static bool Button(Rect position, string text)
        {
            Host.Drawn.Add("Button " + position + " " + text);
            return Input.touches.Exists(t => t.phase == TouchPhase.Began && position.Contains(new Vector2(t.position.x, Screen.height - t.position.y)));
        }
    }

    public class AsyncOperation
    {
        internal int scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; } = -1;
        public static string loadedLevelName { get; internal set; }
        public static RuntimePlatform platform => Host.Platform;

        public static void LoadLevel(string name) => LoadLevel(SceneManager.IndexOf(name), name);
        public static void LoadLevel(int index) => LoadLevel(index, index.ToString());

        static void LoadLevel(int index, string name)
        {
            if (Known(index, name)) Host.pendingLoad = index;
        }

        static bool Known(int index, string name)
        {
            if (index >= 0 && index < SceneManager.scenes.Count) return true;
            Host.Log.WriteLine("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
            return false;
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            int index = SceneManager.IndexOf(name);
            if (!Known(index, name)) return null;
            AsyncOperation op = new AsyncOperation { scene = index };
            Host.loads.Add(op);
            return op;
        }

        public static void Quit()
        {
            Host.Log.WriteLine("Application.Quit");
            Host.QuitRequested = true;
        }

        public static void OpenURL(string url) => Host.Log.WriteLine("Application.OpenURL " + url);
    }

    // Held in memory; Save writes them to the host's prefs file when it has one.
    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();
        public static IEnumerable<KeyValuePair<string, object>> All => values;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
        public static void SetInt(string key, int value) => values[key] = value;

        public static void Save()
        {
            if (Host.PrefsFile == null) return;
            List<string> lines = new List<string>();
            foreach (var p in values) lines.Add(p.Key + "\t" + (p.Value is int ? "I" : "S") + "\t" + p.Value);
            File.WriteAllLines(Host.PrefsFile, lines);
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public float orthographicSize = 5;
        public bool orthographic;

        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                    if (go.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }

        // x from the left, y from the bottom, z the depth along the camera's forward (negative behind it).
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            // This stub projects with the perspective formula even when orthographic is set, and
            // uses the whole screen. Unity uses an orthographic projection for such cameras and
            // the camera's own pixel rect.
            Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float f = Screen.height / 2f / Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            return new Vector3(Screen.width / 2f + v.x * f / v.z, Screen.height / 2f + v.y * f / v.z, v.z);
        }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public readonly List<AudioClip> played = new List<AudioClip>();
        /// <summary>
        /// This stub reports playing whenever the source is enabled and its object active, even if
        /// nothing was ever played. Unity's isPlaying is true only while a clip is actually
        /// playing.
        /// </summary>
        public bool isPlaying => enabled && gameObject.activeInHierarchy;
        /// <summary>
        /// The clip is only recorded; volumeScale is ignored in this stub.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) => played.Add(clip);
    }

    public class AudioListener : Behaviour
    {
        public static bool pause;
    }

    public class Animator : Behaviour
    {
        public readonly SortedDictionary<string, int> parameters = new SortedDictionary<string, int>();
        public void SetInteger(string name, int value) => parameters[name] = value;
    }

    public class AnimationClip : Object
    {
    }

    public class AnimationState
    {
        public string name;
        public float speed = 1;
        public override string ToString() => name + " speed " + speed;
    }

    public class Animation : Behaviour
    {
        public readonly List<AnimationState> states = new List<AnimationState>();
        public void AddClip(AnimationClip clip, string newName) => states.Add(new AnimationState { name = newName });
        public AnimationState this[string name] => states.Find(s => s.name == name);
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Velocity here is a stored value only: nothing moves the body, unlike Unity's physics
        /// simulation.
        /// </summary>
        public Vector3 velocity { get; set; }
        public bool isKinematic;
    }

    public class Shader : Object
    {
        /// <summary>
        /// This stub returns a new shader for any name, where Unity returns null for a shader it
        /// cannot find.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Material(Shader shader) { name = shader?.name; }
    }

    public class LineRenderer : Component
    {
        public Material material;
        public Color startColor, endColor;
        public float startWidth, endWidth;
        public Vector3[] positions = new Vector3[0];
        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public void SetVertexCount(int count) => Array.Resize(ref positions, count);
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    public class Texture : Object
    {
    }

    public class Font : Object
    {
    }

    public class GUISkin : Object
    {
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
    }
}
