// Plain stand-in for the Unity engine: the frame loop with its Invokes and 2D contacts, time,
// input, randomness and the other static services the scripts call.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
    static class Engine {
        internal static double time;
        internal static List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        static List<MonoBehaviour> Live() => MonoBehaviour.Scripts(GameObject.scene.Where(o => o.activeInHierarchy));

        // One frame: Start where due, Update, the Invokes that are due, then contacts.
        internal static void Frame()
        {
            time += Time.deltaTime;
            foreach (MonoBehaviour m in Live().Where(m => !m.started))
            {
                m.started = true;
                m.Send("Start");
            }
            foreach (MonoBehaviour m in Live().Where(m => m.started))
            {
                m.Send("Update");
            }
            // A scene loaded by an Invoke drops the rest.
            foreach (var i in invokes.Where(i => i.due <= time).ToList())
            {
                if (invokes.Remove(i)) i.target.Send(i.method);
            }
            Contacts();
        }

        // Two enabled colliders touch while their centres are closer than the sum of their radii.
        static void Contacts()
        {
            List<Collider2D> colliders = GameObject.scene.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Collider2D>()).Where(c => c != null && c.enabled).ToList();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Vector3 a = colliders[i].transform.position, b = colliders[j].transform.position;
                    if ((new Vector2(a.x, a.y) - new Vector2(b.x, b.y)).magnitude < colliders[i].radius + colliders[j].radius) now.Add((colliders[i], colliders[j]));
                }
            }
            HashSet<(Collider2D, Collider2D)> before = touching;
            touching = now;
            foreach (var p in now.Where(p => !before.Contains(p))) Touch(p, "OnCollisionEnter2D");
            foreach (var p in before.Where(p => !now.Contains(p))) Touch(p, "OnCollisionExit2D");
        }

        static void Touch((Collider2D a, Collider2D b) pair, string message)
        {
            foreach (MonoBehaviour m in MonoBehaviour.Scripts(new[] { pair.a.gameObject, pair.b.gameObject })) m.Send(message, new Collision2D());
        }
    }

    public static class Time {
        // 60 frames a second.
        public static float deltaTime => 1f / 60;
    }

    public enum KeyCode { Escape }

    public static class Input {
        public static Vector3 mousePosition;
        internal static KeyCode? held;

        public static bool GetKey(KeyCode key) => held == key;
    }

    public static class Random {
        static System.Random random = new System.Random();

        // The int maximum is excluded, the float one included.
        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (max - min) * (float)(random.Next(int.MaxValue) / (double)(int.MaxValue - 1));
    }

    public static class Mathf {
        public static int FloorToInt(float f) => (int)System.Math.Floor(f);
        public static int Min(int a, int b) => System.Math.Min(a, b);
    }

    public static class Debug {
        public static void Log(object message) => System.Console.Error.WriteLine(message);
    }

    public static class Application {
        public static event System.Action quitting;
        public static void Quit() => quitting?.Invoke();
    }

    // Kept in PlayerPrefs.txt in the current folder, one key=value a line, so progress lasts between runs.
    public static class PlayerPrefs {
        const string file = "PlayerPrefs.txt";

        static Dictionary<string, int> Load() => File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();

        public static int GetInt(string key) => Load().TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> prefs = Load();
            prefs[key] = value;
            File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }
}
