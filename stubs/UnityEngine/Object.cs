// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour, MonoBehaviour, Transform): no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        static bool Gone(Object o) => (object)o == null || o.destroyed;
        // As in Unity, a destroyed Object compares equal to null.
        public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Gone(o);
        /// <summary>
        /// Gives the bare name, unlike Unity, which adds the type in brackets after the name.
        /// </summary>
        public override string ToString() => name;
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Only destroyed GameObjects are swept, so destroying a Component does nothing in this
        /// stub, unlike Unity, which removes that component at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj) => Engine.Doomed.Add(obj);

        /// <summary>
        /// Marks the root of the given object's hierarchy, so passing a child keeps its whole tree,
        /// unlike Unity, which keeps only root objects and warns when given a child.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? ((Component)target).gameObject;
            while (go.transform.parent != null) go = go.transform.parent.gameObject;
            go.persistent = true;
        }

        public static Object[] FindObjectsOfType(Type type) =>
            Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
        public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();

        /// <summary>A live copy of the object, its children and its components' field values; references inside the copied tree point at the copies.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = Clone(source, null, map);
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    for (var t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                        foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            // Every instance field is copied, private ones included, unlike Unity,
                            // which copies only serialized fields and leaves other fields as the
                            // constructor set them.
                            var value = f.GetValue(from);
                            f.SetValue(pair.Value, value is Object o && map.TryGetValue(o, out var mapped) ? mapped : value);
                        }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.SetActive(source.activeSelf);
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name + (parent == null ? "(Clone)" : ""), source.transform.GetType()) { tag = source.tag, layer = source.layer };
            copy.active = parent != null && source.activeSelf;
            copy.transform.parent = parent;
            var from = source.transform;
            copy.transform.localPosition = from.localPosition;
            copy.transform.localScale = from.localScale;
            copy.transform.localEulerAngles = from.localEulerAngles;
            map[source] = copy;
            map[from] = copy.transform;
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                var twin = (Component)Activator.CreateInstance(c.GetType(), true);
                twin.gameObject = copy;
                if (c is Behaviour b) ((Behaviour)twin).on = b.on;
                copy.components.Add(twin);
                map[c] = twin;
            }
            foreach (var child in from.children.ToList()) Clone(child.gameObject, copy.transform, map);
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool asset;
        internal bool active = true, persistent;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components) : this(name, false, components) { }
        internal GameObject(string name, bool asset, params Type[] components)
        {
            this.name = name;
            this.asset = asset;
            if (!asset) Engine.Objects.Add(this);
            // A RectTransform among the components takes the Transform's place, as in Unity.
            transform = (Transform)AddComponent(components.FirstOrDefault(typeof(Transform).IsAssignableFrom) ?? typeof(Transform));
            foreach (var type in components.Where(t => !typeof(Transform).IsAssignableFrom(t))) AddComponent(type);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !asset && !destroyed && (transform?.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.ToList().SelectMany(c => c.gameObject.Tree()));

        public void SetActive(bool value)
        {
            if (active == value) return;
            var was = Tree().Where(g => g.activeInHierarchy).ToList();
            active = value;
            foreach (var g in Tree().ToList())
                if (g.activeInHierarchy != was.Contains(g))
                    foreach (var c in g.components.ToList()) c.Live(g.activeInHierarchy);
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(need.type) == null) AddComponent(need.type);
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy) c.Live(true);
            return c;
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>
        /// A message that no component answers is ignored in this stub, unlike Unity, where the
        /// default options log an error that the message has no receiver.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            var args = value == null ? new object[0] : new[] { value };
            foreach (var c in components.ToList()) c.Send(methodName, args);
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();

        internal bool Enabled => !(this is Behaviour b) || b.on;
        internal bool Running => !destroyed && Enabled && gameObject.activeInHierarchy;

        /// <summary>Its object went live (Awake once, then OnEnable) or stopped being live (OnDisable).</summary>
        internal void Live(bool on)
        {
            if (on && !awoken)
            {
                awoken = true;
                Send("Awake");
            }
            if (Enabled && !destroyed) Send(on ? "OnEnable" : "OnDisable");
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> messages = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>Calls a message, found by name on the most derived class whatever its access; an exception is logged, as Unity's console does.</summary>
        internal object Send(string message, params object[] args)
        {
            var key = (GetType(), message, args.Length);
            if (!messages.TryGetValue(key, out var method))
                for (var t = GetType(); t != null && method == null; t = t.BaseType)
                    messages[key] = method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
            try { return method?.Invoke(this, args); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException); return null; }
        }
    }

    public class Behaviour : Component
    {
        internal bool on = true;
        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (awoken && gameObject.activeInHierarchy) Send(value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Timer { owner = this, routine = routine });
        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1);
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.Timers.Add(new Engine.Timer { owner = this, method = methodName, due = Time.time + time, repeat = repeatRate, frame = Engine.Frame });
        public void CancelInvoke(string methodName) => Engine.Timers.RemoveAll(t => t.owner == this && t.method == methodName);
        public static void print(object message) => Debug.Log(message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition, localEulerAngles, localScale = Vector3.one;
        /// <summary>
        /// A plain field that follows neither localEulerAngles nor the parent, unlike Unity, where
        /// rotation, localRotation and localEulerAngles are one linked state.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;

        /// <summary>World position: the parent's plus the local one.</summary>
        public Vector3 position
        {
            // The parent's rotation and scale are ignored, unlike Unity, which applies them to
            // localPosition.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }
        /// <summary>The child keeps its world position, as in Unity.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
    }

    public class RectTransform : Transform { }
}
