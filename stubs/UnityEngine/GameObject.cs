// Plain stand-in for the Unity engine: game objects, their components and the messages sent to scripts.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class GameObject {
        // The loaded scene's objects, in the order they were made.
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public string name;
        public Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            MonoBehaviour.Refresh();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class Transform : Component {
        public Vector3 position;
        internal Transform parent;

        public void SetParent(Transform parent)
        {
            this.parent = parent;
        }
    }

    public class MonoBehaviour : Behaviour {
        // Set while a scene is built, so that its scripts hear nothing until it is whole.
        internal static bool loading;
        internal bool started;
        bool awake;
        bool live;

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Engine.time + time));
        }

        public void CancelInvoke(string methodName)
        {
            Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);
        }

        // Calls the script's own method of that name, private ones too, with arg where it takes one.
        internal void Send(string message, object arg = null)
        {
            MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
        }

        internal static List<MonoBehaviour> Scripts(IEnumerable<GameObject> objects) => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        // Awake once, then OnEnable or OnDisable to each script whose object came into or left the hierarchy.
        internal static void Refresh()
        {
            if (loading) return;
            foreach (MonoBehaviour m in Scripts(GameObject.scene))
            {
                bool now = m.gameObject.activeInHierarchy;
                if (now == m.live) continue;
                m.live = now;
                if (now && !m.awake)
                {
                    m.awake = true;
                    m.Send("Awake");
                }
                m.Send(now ? "OnEnable" : "OnDisable");
            }
        }
    }
}
