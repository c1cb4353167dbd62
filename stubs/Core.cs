// Stand-in for the game engine's core (UnityEngine): objects, components, messages, invokes,
// coroutines, scenes and the frame loop. Engine is the host's handle on it; the rest keeps the
// engine's names.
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

        static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !Dead(o); }
        public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && Dead(this); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object o) { if (o) Engine.doomed.Add(o); }
        public static void DestroyImmediate(Object o) { Engine.Kill(o); }
        /// <summary>
        /// Given a child object, this stub keeps the child's whole root hierarchy. Unity acts only
        /// on root objects and warns when given a child.
        /// </summary>
        public static void DontDestroyOnLoad(Object o) { (o as GameObject ?? ((Component)o).gameObject).transform.root.gameObject.keep = true; }
        public static T FindObjectOfType<T>() where T : Object { return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault(); }

        public static T Instantiate<T>(T original) where T : Object
        {
            var go = original as GameObject ?? ((Component)(object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            // Every field of each component is copied, private ones included, by a shallow member
            // copy, and then fields that point at copied objects are redirected to the copies.
            // Unity copies only serialized fields and gives the copy its own arrays and lists,
            // which here stay shared with the original.
            var copy = Engine.Clone(go, null, map);
            foreach (var c in map.Values.OfType<Component>())
                for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object v && map.TryGetValue(v, out var nv)) f.SetValue(c, nv);
            Engine.Register(copy);
            return (T)map[original];
        }
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var g = Instantiate(original);
            g.transform.position = position;
            g.transform.rotation = rotation;
            return g;
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool selfActive = true, keep, awake;
        public string tag = "Untagged";
        public Transform transform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return selfActive; } }
        public bool activeInHierarchy { get { return selfActive && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (value == selfActive) return;
            var before = transform.All().Where(g => g.activeInHierarchy).ToList();
            selfActive = value;
            // Deactivating calls OnDisable on every component of each object that was active,
            // disabled scripts too. Unity calls it only on enabled ones.
            if (value) Engine.Wake(this); else foreach (var g in before) Engine.Each(g, "OnDisable");
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (activeInHierarchy && !Engine.building) { Engine.Call(c, "Awake"); Engine.Call(c, "OnEnable"); }
            return c;
        }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return transform.All().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }
        public void SendMessage(string method, object value = null)
        {
            bool got = false;
            foreach (var c in components.ToList()) got |= Engine.Call(c, method, value);
            if (!got) Debug.LogError("SendMessage " + method + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public void SendMessage(string method, object value = null) { gameObject.SendMessage(method, value); }
    }

    public class Behaviour : Component
    {
        bool on = true;
        internal bool started;
        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                if (gameObject.activeInHierarchy) Engine.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled { get { return on && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) { Debug.Log(message); }
        public void Invoke(string method, float time) { Engine.invokes.Add(new Engine.Timer { target = this, method = method, due = Time.time + time }); }
        public void CancelInvoke(string method) { Engine.invokes.RemoveAll(t => t.target == this && t.method == method); }
        public void CancelInvoke() { Engine.invokes.RemoveAll(t => t.target == this); }
        public Coroutine StartCoroutine(string method, object value = null)
        {
            var m = Engine.Find(GetType(), method);
            return StartCoroutine((IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }));
        }
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            Engine.routines.Add(c);
            Engine.Resume(c);
            return c;
        }
    }

    public class Coroutine { internal MonoBehaviour owner; internal IEnumerator routine; internal float due; internal int after; }
    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

    /// <summary>The host's side of the engine: it registers scenes, runs frames and reads the log.</summary>
    public static class Engine
    {
        internal class Timer { public MonoBehaviour target; public string method; public float due; public object value; }
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> doomed = new List<Object>();
        internal static List<Timer> invokes = new List<Timer>();
        internal static List<Coroutine> routines = new List<Coroutine>();
        internal static List<Action> later = new List<Action>();
        internal static bool building;
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static List<string> log = new List<string>();
        public static string pendingScene, activeScene = "";
        internal static int frames;
        public const float frame = 1f / 30;

        public static IEnumerable<GameObject> Objects { get { return objects.ToList(); } }

        public static void Reset()
        {
            foreach (var g in objects.ToList()) g.destroyed = true;
            objects.Clear(); doomed.Clear(); later.Clear(); invokes.Clear(); routines.Clear(); log.Clear();
            pendingScene = null; activeScene = "";
            Time.time = Time.timeSinceLevelLoad = 0; Time.timeScale = 1;
            PlayerPrefs.DeleteAll(); Input.Clear(); Physics.touching.Clear();
            AudioListener.volume = 1; AudioListener.pause = false;
            Advertisements.Advertisement.nextResult = Advertisements.ShowResult.Finished;
            Purchasing.UnityPurchasing.answerPaid = false;
        }

        /// <summary>Objects made inside build get their Awake and OnEnable once all of them stand.</summary>
        public static void Build(Action build)
        {
            building = true;
            try { build(); } finally { building = false; }
            foreach (var g in objects.ToList()) if (g.transform.parent == null) Wake(g);
        }

        /// <summary>Takes an object out of the scene, to be copied by Instantiate.</summary>
        public static GameObject Prefab(GameObject g)
        {
            foreach (var c in g.transform.All()) objects.Remove(c);
            return g;
        }

        public static void LoadNow(string scene)
        {
            pendingScene = null;
            foreach (var g in objects.ToList()) if (g.transform.root.gameObject.keep == false) Kill(g);
            activeScene = scene;
            Time.timeSinceLevelLoad = 0;
            Build(scenes[scene]);
        }

        /// <summary>Runs one frame of the given real time.</summary>
        public static void Step(float realTime = frame)
        {
            frames++;
            Time.deltaTime = realTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;
            foreach (var a in later.ToList()) { later.Remove(a); a(); }
            var live = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Behaviour>().ToList();
            foreach (var b in live) if (!b.started && b.isActiveAndEnabled) { b.started = true; Call(b, "Start"); }
            foreach (var b in live) if (b.started && b.isActiveAndEnabled) Call(b, "Update");
            foreach (var t in invokes.Where(t => t.due <= Time.time).OrderBy(t => t.due).ToList())
                if (invokes.Remove(t) && t.target) Call(t.target, t.method, t.value);
            foreach (var c in routines.Where(c => c.after < frames && c.due <= Time.time).ToList()) Resume(c);
            // Trigger messages run after Update, invokes and coroutines. Unity runs physics and
            // its trigger callbacks before Update in a frame.
            Physics.Triggers();
            foreach (var o in doomed.ToList()) Kill(o);
            doomed.Clear();
            Input.EndFrame();
            if (pendingScene != null) LoadNow(pendingScene);
        }

        public static void Run(float seconds) { for (float t = 0; t < seconds - 1e-4f; t += frame) Step(); }

        internal static void Resume(Coroutine c)
        {
            if (!c.owner || !c.owner.gameObject.activeInHierarchy) { routines.Remove(c); return; }
            try
            {
                if (!c.routine.MoveNext()) { routines.Remove(c); return; }
            }
            catch (Exception e) { routines.Remove(c); Error(e); return; }
            c.due = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
            c.after = frames;
        }

        internal static void Register(GameObject g)
        {
            foreach (var c in g.transform.All()) if (!objects.Contains(c)) objects.Add(c);
            if (!building && g.activeInHierarchy) Wake(g);
        }

        internal static GameObject Clone(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.name) { tag = src.tag, selfActive = src.selfActive };
            objects.Remove(g);
            map[src] = g;
            g.components.Clear();
            foreach (var c in src.components)
            {
                var copy = (Component)c.Copy();
                copy.gameObject = g;
                if (copy is Behaviour b) b.started = false;
                g.components.Add(copy);
                map[c] = copy;
            }
            g.transform = (Transform)map[src.transform];
            g.transform.children = new List<Transform>();
            g.transform.parent = null;
            g.transform.SetParent(parent, false);
            foreach (var ch in src.transform.children) Clone(ch.gameObject, g.transform, map);
            return g;
        }

        /// <summary>Awake the first time an object is active, then OnEnable, down its children.</summary>
        internal static void Wake(GameObject g)
        {
            if (!g.activeInHierarchy) return;
            bool first = !g.awake;
            g.awake = true;
            foreach (var c in g.components.ToList())
            {
                if (first) Call(c, "Awake");
                if (!(c is Behaviour b) || b.enabled) Call(c, "OnEnable");
            }
            foreach (var ch in g.transform.children.ToList()) Wake(ch.gameObject);
        }

        internal static void Each(GameObject g, string method) { foreach (var c in g.components.ToList()) Call(c, method); }

        internal static void Kill(Object o)
        {
            if (!o) return;
            // Destroying a component calls OnDisable but never OnDestroy. Unity calls OnDestroy on
            // a destroyed script.
            if (o is Component c) { Call(c, "OnDisable"); c.destroyed = true; c.gameObject.components.Remove(c); return; }
            var go = (GameObject)o;
            foreach (var g in go.transform.All().ToList())
            {
                if (g.activeInHierarchy) Each(g, "OnDisable");
                Each(g, "OnDestroy");
                foreach (var comp in g.components) comp.destroyed = true;
                objects.Remove(g);
            }
            foreach (var g in go.transform.All().ToList()) g.destroyed = true;
            go.transform.SetParent(null);
            invokes.RemoveAll(t => !t.target);
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo Find(Type t, string name)
        {
            if (methods.TryGetValue((t, name), out var m)) return m;
            for (var k = t; k != null && m == null; k = k.BaseType)
                m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[(t, name)] = m;
        }

        /// <summary>Calls a message by name, as the engine does; an exception goes to the log.</summary>
        internal static bool Call(Component c, string name, object value = null)
        {
            var m = Find(c.GetType(), name);
            if (m == null || !c) return false;
            // Any OnDisable stops the component's coroutines, including one caused by setting
            // enabled to false. Unity stops coroutines only when the object is deactivated or
            // destroyed, not when the script is disabled.
            if (name == "OnDisable") routines.RemoveAll(r => r.owner == c);
            try
            {
                var r = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
                if (r is IEnumerator e && c is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException e) { Error(e.InnerException); }
            return true;
        }

        static void Error(Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim()); }

        internal static object Copy(this Object o) { return typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, null); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
        public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
    }
}
