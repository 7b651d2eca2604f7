// Stand-in for the Unity engine (UnityEngine): only the members that the game and its host call.
// It keeps the engine rules the game relies on: Awake at AddComponent on an active object and after a
// scene is built, Start before the first Update, Invoke by method name, coroutines on scaled time,
// destroyed objects equal to null, and overlap messages between box colliders. No renderer and no
// audio output: a clip that starts playing and an opened URL are written to the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        internal Object Copy() { return (Object)MemberwiseClone(); }

        public static void Destroy(Object obj)
        {
            // Destruction takes effect at once here, where Unity waits until the end of the frame,
            // and no OnDisable or OnDestroy is sent, though Unity sends both.
            if (obj is GameObject go) go.DestroyTree();
            else if (obj is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            Transform t = obj is GameObject go ? go.transform : ((Component)obj).transform;
            while (t.parent != null) t = t.parent;
            t.gameObject.keep = true;
        }

        public static GameObject Instantiate(GameObject original) { return Engine.Clone(original); }

        /// <summary>The live components of type T on active objects, in creation order.</summary>
        public static T[] FindObjectsOfType<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject go in Engine.objects)
                if (go.activeInHierarchy) found.AddRange(go.GetComponents<T>());
            return found.ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, keep;
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform in this stub; Unity's GameObject constructor adds
            // a plain Transform.
            transform = new RectTransform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
            // Activation here only awakes components not yet awoken, and deactivation sends
            // nothing; Unity also sends OnEnable and OnDisable.
            if (value) Engine.AwakeTree(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            Engine.Register(c);
            // Unity calls Awake and then OnEnable right away, during scene loading too; this stub
            // sends only Awake and holds it back while loading.
            if (c is MonoBehaviour m && activeInHierarchy && !Engine.loading) Engine.Awake(m);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t) return t;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components) if (c is T t) found.Add(t);
            return found.ToArray();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            if (includeInactive || activeInHierarchy) found.AddRange(GetComponents<T>());
            foreach (Transform child in transform.children) found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
            return found.ToArray();
        }

        internal void DestroyTree()
        {
            foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyTree();
            foreach (Component c in components) c.destroyed = true;
            destroyed = true;
            transform.parent = null;
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        // No rotation or scale passes down the hierarchy: a child's position is its parent's plus its own.
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        /// <summary>Setting the parent keeps the world position, as Unity does.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = p;
            }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
    }

    public class RectTransform : Transform { }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                OnEnabledChanged();
            }
        }

        internal virtual void OnEnabledChanged() { }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal bool Live { get { return !destroyed && awoken && enabled && gameObject.activeInHierarchy; } }

        internal override void OnEnabledChanged()
        {
            if (awoken && gameObject.activeInHierarchy) Engine.Send(this, enabled ? "OnEnable" : "OnDisable");
        }

        /// <summary>Calls the parameterless method of that name after the given scaled seconds.</summary>
        public void Invoke(string methodName, float time) { Engine.Schedule(this, time, methodName, null); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Engine.Step(this, routine);
            return new Coroutine();
        }
    }

    public class Coroutine { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class HideInInspector : Attribute { }

    /// <summary>
    /// The player loop. Not part of Unity's API: the host calls Frame once for every 1/60 s frame.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Collider> colliders = new List<Collider>();
        static readonly List<Timer> timers = new List<Timer>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static bool loading;

        class Timer { public float at; public MonoBehaviour owner; public string method; public IEnumerator routine; }

        public static void Frame()
        {
            SceneManagement.SceneManager.LoadPending();
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;
            behaviours.RemoveAll(b => b.destroyed);
            MonoBehaviour[] list = behaviours.ToArray();
            foreach (MonoBehaviour b in list)
                if (b.Live && !b.started) { b.started = true; Send(b, "Start"); }
            foreach (MonoBehaviour b in list)
                if (b.Live && b.started) Send(b, "Update");
            foreach (Timer t in timers.ToArray())
            {
                if (t.at > Time.time) continue;
                timers.Remove(t);
                if (t.owner == null) continue;
                if (t.method != null) Send(t.owner, t.method);
                else if (t.owner.gameObject.activeInHierarchy) Step(t.owner, t.routine);
            }
            Physics();
        }

        internal static void Register(Component c)
        {
            if (c is MonoBehaviour m) behaviours.Add(m);
            if (c is Collider col) colliders.Add(col);
        }

        internal static void Awake(MonoBehaviour m)
        {
            m.awoken = true;
            Send(m, "Awake");
        }

        /// <summary>Awakes every component of an active object and its active children not yet awoken.</summary>
        internal static void AwakeTree(GameObject go)
        {
            if (loading || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour m && !m.awoken && !m.destroyed) Awake(m);
            foreach (Transform child in go.transform.children.ToArray()) AwakeTree(child.gameObject);
        }

        internal static void Schedule(MonoBehaviour owner, float delay, string method, IEnumerator routine)
        {
            timers.Add(new Timer { at = Time.time + delay, owner = owner, method = method, routine = routine });
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (!routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return;
            }
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            // Any yield other than WaitForSeconds waits zero seconds here, so a routine that
            // yields null in Start or Update resumes in that same frame's timer pass; Unity
            // resumes it in the next frame.
            Schedule(owner, wait != null ? wait.seconds : 0, null, routine);
        }

        /// <summary>Calls a message method by name; an exception is logged and the frame goes on.</summary>
        internal static void Send(MonoBehaviour target, string method, object arg = null)
        {
            int count = arg == null ? 0 : 1;
            if (!methods.TryGetValue((target.GetType(), method, count), out MethodInfo info))
            {
                for (Type t = target.GetType(); info == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == method && m.GetParameters().Length == count) info = m;
                methods[(target.GetType(), method, count)] = info;
            }
            if (info == null) return;
            try
            {
                info.Invoke(target, arg == null ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        /// <summary>Copies an object tree; references that point inside the original point into the copy.</summary>
        internal static GameObject Clone(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (Object o in map.Values)
                if (o is Component c && !(c is Transform))
                    for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            if (f.GetValue(c) is Object value && map.TryGetValue(value, out Object mapped)) f.SetValue(c, mapped);
            AwakeTree(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name) { active = source.active };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.parent = parent;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localScale = source.transform.localScale;
            go.transform.rotation = source.transform.rotation;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component copy = (Component)c.Copy();
                copy.gameObject = go;
                if (copy is MonoBehaviour m) m.awoken = m.started = false;
                go.components.Add(copy);
                Register(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children) CopyTree(child.gameObject, go.transform, map);
            return go;
        }

        /// <summary>Sends OnTriggerEnter or OnCollisionEnter once, when two box colliders start to overlap.</summary>
        static void Physics()
        {
            colliders.RemoveAll(c => c.destroyed);
            List<Collider> live = colliders.FindAll(c => c.gameObject.activeInHierarchy);
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider a = live[i], b = live[j];
                    if (a.gameObject == b.gameObject || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) continue;
                    Vector3 d = a.transform.position - b.transform.position, s = (a.size + b.size) * 0.5f;
                    // Boxes are axis-aligned here, ignoring rotation, and no Rigidbody is needed;
                    // Unity rotates box colliders, sends these messages only when one of the two
                    // has a Rigidbody, and also sends Stay and Exit messages, which this stub
                    // never does.
                    if (Math.Abs(d.x) >= s.x || Math.Abs(d.y) >= s.y || Math.Abs(d.z) >= s.z) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        SendAll(a.gameObject, "OnTriggerEnter", b);
                        SendAll(b.gameObject, "OnTriggerEnter", a);
                    }
                    else
                    {
                        SendAll(a.gameObject, "OnCollisionEnter", new Collision(b));
                        SendAll(b.gameObject, "OnCollisionEnter", new Collision(a));
                    }
                }
            touching = now;
        }

        internal static void SendAll(GameObject go, string method, object arg = null)
        {
            foreach (MonoBehaviour m in go.GetComponents<MonoBehaviour>()) Send(m, method, arg);
        }
    }
}
