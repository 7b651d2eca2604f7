// Stand-in for the Unity engine (UnityEngine): value types, time, screen, application, log, audio and
// physics components, only with the members that the game and its host call.
using System;
using System.IO;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float k) { return new Vector3(a.x * k, a.y * k, a.z * k); }
        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }
        public override string ToString() { return string.Format("({0:0.#}, {1:0.#}, {2:0.#})", x, y, z); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        /// <summary>Rotation by the given degrees around x, y and z.</summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            double r = Math.PI / 360;
            double cx = Math.Cos(x * r), sx = Math.Sin(x * r), cy = Math.Cos(y * r), sy = Math.Sin(y * r), cz = Math.Cos(z * r), sz = Math.Sin(z * r);
            return new Quaternion((float)(cy * sx * cz + sy * cx * sz), (float)(sy * cx * cz - cy * sx * sz),
                (float)(cy * cx * sz - sy * sx * cz), (float)(cy * cx * cz + sy * sx * sz));
        }

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            Quaternion q = new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
            float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color green { get { return new Color(0, 1, 0); } }
        public static Color blue { get { return new Color(0, 0, 1); } }
        public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public static class Random
    {
        // Seeded from the setting UNITY_RANDOM_SEED where it is set, so that a run can be repeated.
        static readonly System.Random generator = int.TryParse(Environment.GetEnvironmentVariable("UNITY_RANDOM_SEED"), out int seed)
            ? new System.Random(seed) : new System.Random();

        public static int Range(int min, int max) { return generator.Next(min, max); }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1;
    }

    public static class Screen
    {
        public static int width = 1080;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Application
    {
        /// <summary>The setting GAME_DATA_DIR points the app's data folder elsewhere.</summary>
        public static string persistentDataPath
        {
            get
            {
                return Environment.GetEnvironmentVariable("GAME_DATA_DIR")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "traffic-game");
            }
        }

        /// <summary>
        /// Only writes the address to the console, unlike Unity, whose OpenURL hands it to the
        /// device's browser or store app.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

        /// <summary>Sends OnApplicationQuit to every live script, then ends the program.</summary>
        public static void Quit()
        {
            foreach (MonoBehaviour m in Object.FindObjectsOfType<MonoBehaviour>()) Engine.Send(m, "OnApplicationQuit");
            Console.Out.Flush();
            Environment.Exit(0);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        /// <summary>
        /// Prints the exception's type, message and first stack line on one console line, unlike
        /// Unity, which logs the whole stack trace.
        /// </summary>
        public static void LogException(Exception e)
        {
            string[] stack = (e.StackTrace ?? "").Split('\n');
            Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + " " + stack[0].Trim());
        }
    }

    public static class AudioListener
    {
        /// <summary>0 mutes every source.</summary>
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>
        /// Turns true in Play and false only in Stop, unlike Unity, where it also turns false once
        /// a clip that does not loop has finished.
        /// </summary>
        public bool isPlaying;
        public bool playOnAwake = true;

        /// <summary>A disabled source stops; enabled again, it plays if it plays on awake.</summary>
        internal override void OnEnabledChanged()
        {
            if (!enabled) Stop();
            else if (playOnAwake) Play();
        }

        public void Play()
        {
            if (!enabled || !gameObject.activeInHierarchy || clip == null) return;
            isPlaying = true;
            // No sound is made: Play only logs the clip's name, and only while
            // AudioListener.volume is above 0.
            if (AudioListener.volume > 0) Debug.Log("Audio: " + clip.name);
        }

        public void Stop() { isPlaying = false; }
    }

    public class Camera : Behaviour { }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    /// <summary>A box of the given size around its object's position, with no rotation.</summary>
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = Vector3.one;
    }

    public class Collision
    {
        public readonly Collider collider;
        public Collision(Collider collider) { this.collider = collider; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }
}
