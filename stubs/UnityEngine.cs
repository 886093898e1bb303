// Stand-in for the Unity engine (UnityEngine): objects, components, the scene's life cycle,
// coroutines and time, as far as the game's scripts call them. Host is the host's part: it loads
// the scene and runs frames. Not Unity's code; written from how the scripts use it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }
        internal virtual bool dead => destroyed;

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b) =>
            ReferenceEquals(a, b) || (a is null ? b.dead : b is null && a.dead);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object obj ? this == obj : other == null && dead;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        /// <summary>
        /// Takes effect at once and sends no OnDestroy, unlike Unity, which finishes destroying
        /// after the current Update loop and calls OnDestroy.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (GameObject part in go.Subtree()) part.destroyed = true;
                Host.Refresh(go);
                go.transform.parent = null;
                Host.objects.RemoveAll(o => o.destroyed);
            }
            else if (obj is Component component)
            {
                component.destroyed = true;
                Host.Apply(component);
                component.gameObject.components.Remove(component);
            }
        }

        /// <summary>
        /// Does nothing, and Host.NewScene clears every object, unlike Unity, which keeps the
        /// target across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object =>
            Host.objects.Where(go => includeInactive ? go.inScene : go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<T>()).ToArray();

        // Copies the object with its children; references inside the copy point into the copy.
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Clone(source, null, map);
            copy.name = source.name + "(Clone)";
            // Components are copied by MemberwiseClone, so private fields are copied and a list
            // field is shared between the original and the copy, and only fields that hold an
            // Object directly are remapped; Unity copies serialized data only and also remaps
            // references inside lists and arrays.
            foreach (Component component in map.Values.OfType<Component>())
                foreach (FieldInfo field in Fields(component.GetType()))
                    if (field.GetValue(component) is Object value && map.TryGetValue(value, out Object mapped))
                        field.SetValue(component, mapped);
            Host.Refresh(copy);
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
            copy.transform.position = source.transform.position;
            copy.transform.parent = parent;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component component in source.components.Where(c => !(c is Transform)))
            {
                Component clone = component.CloneTo(copy);
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (Transform child in source.transform.children)
                Clone(child.gameObject, copy.transform, map);
            return copy;
        }

        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (; type != typeof(Component); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public |
                    BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return field;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab;
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed && !prefab &&
            (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal bool inScene => !destroyed && !prefab && (transform.parent == null || transform.parent.gameObject.inScene);

        public void SetActive(bool value)
        {
            activeSelf = value;
            Host.Refresh(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Host.Apply(component);
            return component;
        }

        public bool CompareTag(string value) => tag == value;

        // Calls the method of that name on every script of this object.
        public void SendMessage(string methodName, object value)
        {
            // A name with no matching method is skipped silently, unlike Unity, whose default
            // SendMessage logs an error when no receiver is found.
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
                behaviour.Message(methodName, value);
        }

        public static GameObject Find(string name) => Host.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);

        internal IEnumerable<GameObject> Subtree() =>
            new[] { this }.Concat(transform.children.ToArray().SelectMany(child => child.gameObject.Subtree()));
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool dead => destroyed || gameObject.destroyed;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string value) => gameObject.CompareTag(value);
        public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);

        internal virtual Component CloneTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component { }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// A plain world position: moving a parent does not move its children, unlike Unity's
        /// Transform.
        /// </summary>
        public Vector3 position { get; set; }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, on;
        internal List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { routine = routine };
            coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(Coroutine coroutine)
        {
            if (coroutine != null) coroutine.stopped = true;
        }

        internal void Message(string methodName, params object[] args)
        {
            MethodInfo method = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
            method?.Invoke(this, args);
        }

        internal override Component CloneTo(GameObject owner)
        {
            var copy = (MonoBehaviour)base.CloneTo(owner);
            copy.awoken = copy.started = copy.on = false;
            copy.coroutines = new List<Coroutine>();
            return copy;
        }
    }

    public sealed class Coroutine
    {
        internal IEnumerator routine;
        internal bool stopped;
        internal double resumeAt;
        internal int resumeFrame;

        internal void Step()
        {
            if (stopped) return;
            if (!routine.MoveNext()) { stopped = true; return; }
            resumeFrame = Host.frame + 1;
            // Any yielded value other than WaitForSeconds, a nested coroutine included, waits one
            // frame only, unlike Unity, which waits for a nested coroutine to finish.
            resumeAt = Host.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    // The host's part: loads the scene, runs frames and passes touches on.
    public static class Host
    {
        public const float frameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> toStart = new List<MonoBehaviour>();
        static bool loading;
        internal static double time;
        internal static int frame;

        // Clears the scene before a new one is built; objects made until Load stay asleep.
        public static void NewScene(string prefsPath)
        {
            foreach (GameObject go in objects) go.destroyed = true;
            objects.Clear();
            toStart.Clear();
            loading = true;
            time = frame = 0;
            Time.timeScale = 1f;
            Input.touch = default;
            PlayerPrefs.Open(prefsPath);
        }

        // A prefab is an object the scene does not hold: it only serves Instantiate.
        public static void MakePrefab(GameObject go) => go.prefab = true;

        // Unity's order on a scene load: every Awake and OnEnable, then every Start.
        public static void Load()
        {
            loading = false;
            foreach (GameObject root in objects.Where(go => go.transform.parent == null).ToArray())
                Refresh(root);
            RunStarts();
        }

        public static void Touch(float x, float y) => Input.touch = new Touch { position = new Vector2(x, y) };

        public static void Wait(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / frameTime); i++) Frame();
        }

        /// <summary>
        /// Calls no Update, FixedUpdate or LateUpdate, so scripts run here only through Start,
        /// coroutines and the 2D contact messages, unlike Unity's frame.
        /// </summary>
        static void Frame()
        {
            frame++;
            Time.deltaTime = frameTime * Time.timeScale;
            time += Time.deltaTime;
            RunStarts();
            if (Time.timeScale > 0) Physics2D.Step();
            foreach (MonoBehaviour behaviour in Live<MonoBehaviour>())
            {
                foreach (Coroutine coroutine in behaviour.coroutines.ToArray())
                    if (frame >= coroutine.resumeFrame && time >= coroutine.resumeAt - 1e-6) coroutine.Step();
                behaviour.coroutines.RemoveAll(c => c.stopped);
            }
        }

        internal static T[] Live<T>() => objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();

        static void RunStarts()
        {
            foreach (MonoBehaviour behaviour in toStart.ToArray())
            {
                if (!behaviour.on || behaviour.started) continue;
                toStart.Remove(behaviour);
                behaviour.started = true;
                behaviour.Message("Start");
            }
        }

        internal static void Refresh(GameObject go)
        {
            foreach (Component component in go.components.ToArray()) Apply(component);
            foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject);
        }

        // Awake on the first activation, OnEnable/OnDisable as the object becomes active or not.
        internal static void Apply(Component component)
        {
            if (loading || !(component is MonoBehaviour behaviour)) return;
            bool live = behaviour.gameObject.activeInHierarchy && !behaviour.dead;
            if (live && !behaviour.on)
            {
                if (!behaviour.awoken)
                {
                    behaviour.awoken = true;
                    behaviour.Message("Awake");
                    if (!behaviour.gameObject.activeInHierarchy || behaviour.dead || behaviour.on) return;
                }
                behaviour.on = true;
                behaviour.Message("OnEnable");
                if (!behaviour.started) toStart.Add(behaviour);
            }
            else if (!live && behaviour.on)
            {
                behaviour.on = false;
                behaviour.Message("OnDisable");
                behaviour.coroutines.ForEach(c => c.stopped = true);
            }
        }
    }
}
