/*
 * Stand-in for the rest of the Unity engine that src/ calls, not Unity itself: maths types,
 * camera, sprites, animation, sound, application paths, WWW, Resources, PlayerPrefs, Debug,
 * Random, Time and Input. There is no art: Resources.Load gives a blank placeholder named by its
 * path. Animators and AudioSources advance in the player loop (Player.cs).
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public Vector3 normalized
        {
            get
            {
                float m = Magnitude(this);
                return m > 1E-05f ? this * (1 / m) : new Vector3();
            }
        }

        public static float Magnitude(Vector3 v) { return (float)Math.Sqrt(SqrMagnitude(v)); }
        public static float SqrMagnitude(Vector3 v) { return v.x * v.x + v.y * v.y + v.z * v.z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    public class Camera : Behaviour
    {
        public float aspect;
    }

    public class Sprite : Object
    {
    }

    public class Texture2D : Object
    {
    }

    public class TextAsset : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime;
    }

    public class Animator : Behaviour
    {
        // The clip's length in seconds, which the host sets.
        public float length = 1;
        internal double played;
        Dictionary<string, int> integers = new Dictionary<string, int>();

        /// <summary>
        /// fixedTime becomes the played time. The state name and layer are ignored, unlike Unity,
        /// which switches to the named state.
        /// </summary>
        public void PlayInFixedTime(string stateName, int layer, float fixedTime)
        {
            played = fixedTime;
        }

        public void Play(int stateNameHash)
        {
            played = 0;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            // layerIndex is ignored, unlike Unity, which reads that layer. normalizedTime is
            // played time over length, so 5 of 10 seconds gives 0.5.
            return new AnimatorStateInfo { normalizedTime = (float)(played / length) };
        }

        public void SetInteger(string name, int value)
        {
            integers[name] = value;
        }

        public int GetInteger(string name)
        {
            return integers.TryGetValue(name, out int value) ? value : 0;
        }

        internal override Component Copy()
        {
            var copy = (Animator)base.Copy();
            copy.integers = new Dictionary<string, int>(integers);
            return copy;
        }
    }

    public class AudioSource : Behaviour
    {
        // The clip's length in seconds, which the host sets, and whether it loops.
        public float length = 1;
        public bool loop;
        internal double played;

        /// <summary>
        /// An enabled source counts as playing for its first length seconds without any clip or
        /// Play call, unlike Unity, where a source plays only once started with a clip.
        /// </summary>
        public bool isPlaying { get { return enabled && (loop || played < length); } }

        internal override void Enabled()
        {
            played = 0;
        }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static string dataPath = AppContext.BaseDirectory;
        public static string persistentDataPath = AppContext.BaseDirectory;
        public static string streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

        // The level loads at the end of the frame.
        public static void LoadLevel(string name)
        {
            Player.pending = name;
        }
    }

    // Reads a jar:file://...!/assets/NAME URL: a build puts StreamingAssets into the APK's assets/.
    public class WWW
    {
        public WWW(string url)
        {
            // The file is read whole here, so isDone is always true, unlike Unity's WWW, which
            // loads in the background.
            bytes = File.ReadAllBytes(Path.Combine(Application.streamingAssetsPath, url.Substring(url.IndexOf("!/assets/") + 9)));
        }

        public bool isDone { get { return true; } }
        public byte[] bytes { get; private set; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object, new()
        {
            if (string.IsNullOrEmpty(path))
                return null;
            string key = typeof(T).Name + ":" + path;
            if (!loaded.TryGetValue(key, out Object asset))
                loaded[key] = asset = new T { name = path };
            return (T)asset;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory, unlike Unity, which saves them to disk.
        /// </summary>
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) ? (int)v : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0) { return values.TryGetValue(key, out object v) ? (float)v : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) ? (string)v : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get { return 1 / 60f; } }
    }

    public enum TouchPhase
    {
        Began,
        Ended
    }

    public struct Touch
    {
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static readonly List<Touch> touches = new List<Touch>();

        public static int touchCount { get { return touches.Count; } }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }
    }
}
