// Stand-in for Unity's player loop: Awake/OnEnable/Start/Update, OnApplicationPause, coroutines,
// Animator clip events, destruction at the end of the frame, and the reset of static state that a
// real app gets from ending its process.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UnityStandIn
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<Animator> animators = new List<Animator>();
        static List<Routine> routines = new List<Routine>();
        static List<KeyValuePair<double, Action>> timers = new List<KeyValuePair<double, Action>>();
        static List<Object> destroyQueue = new List<Object>();
        static Dictionary<Assembly, List<KeyValuePair<FieldInfo, object>>> snapshots =
            new Dictionary<Assembly, List<KeyValuePair<FieldInfo, object>>>();

        /// <summary>Exceptions the game's code threw, which Unity logs and goes on after.</summary>
        public static List<string> Errors = new List<string>();

        /// <summary>Runs a call into the game's code; an exception is logged and the frame goes on.</summary>
        public static void Guard(Action call)
        {
            try { call(); }
            catch (Exception e)
            {
                Errors.Add(e.GetType().Name + ": " + e.Message);
                Debug.LogError(e);
            }
        }

        /// <summary>True once the scene has been loaded; lifecycle calls start from then on.</summary>
        public static bool Loaded { get; private set; }

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static void ComponentAdded(Component c)
        {
            if (c is Animator a) animators.Add(a);
            if (!(c is MonoBehaviour mb)) return;
            if (mb.GetType().Assembly != typeof(Engine).Assembly) Snapshot(mb.GetType().Assembly);
            behaviours.Add(mb);
            if (Loaded && mb.gameObject.activeInHierarchy) Enable(mb);
        }

        /// <summary>Ends the scene building: Awake and OnEnable on every active component in the order
        /// they were made, then OnApplicationPause(false), as Unity does while initialising.</summary>
        public static void Load()
        {
            Loaded = true;
            foreach (MonoBehaviour mb in behaviours.ToList())
                if (!mb.destroyed && mb.gameObject.activeInHierarchy) Guard(() => Enable(mb));
            Pause(false);
        }

        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour mb in behaviours.ToList())
                if (mb.awoken && !mb.destroyed && mb.gameObject.activeInHierarchy) Guard(() => Call(mb, "OnApplicationPause", paused));
        }

        /// <summary>One frame of dt seconds: Start, Update, coroutines, clip events, destruction.</summary>
        public static void Step(float dt)
        {
            Time.deltaTime = dt;
            Time.now += dt;
            foreach (MonoBehaviour mb in behaviours.ToList())
            {
                if (mb.destroyed || mb.started || !mb.awoken || !mb.gameObject.activeInHierarchy) continue;
                mb.started = true;
                Guard(() => { if (Call(mb, "Start") is IEnumerator e) StartCoroutine(mb, e); });
            }
            // Only Update runs each frame; FixedUpdate and LateUpdate are never called, unlike
            // Unity.
            foreach (MonoBehaviour mb in behaviours.ToList())
                if (mb.started && !mb.destroyed && mb.gameObject.activeInHierarchy) Guard(() => Call(mb, "Update"));
            foreach (Routine r in routines.ToList())
                if (!r.done && r.Ready()) Guard(() => { try { Advance(r); } catch { r.done = true; throw; } });
            routines.RemoveAll(r => r.done);
            foreach (var t in timers.Where(t => t.Key <= Time.now).ToList())
            {
                timers.Remove(t);
                Guard(t.Value);
            }
            foreach (Animator a in animators.ToList())
                if (!a.destroyed && a.gameObject.activeInHierarchy) Guard(() => a.Advance(dt));
            foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
            destroyQueue.Clear();
        }

        /// <summary>Runs the action on a later frame, after delay seconds of game time.</summary>
        public static void After(float delay, Action action)
        {
            timers.Add(new KeyValuePair<double, Action>(Time.now + Math.Max(delay, 0.0001), action));
        }

        /// <summary>What the end of the app's process does: prefs are saved and every static of the
        /// game and of these stand-ins goes back to its first value.</summary>
        public static void Quit()
        {
            PlayerPrefs.Save();
            Debug.Close();
            foreach (Assembly asm in snapshots.Keys.ToList()) Snapshot(asm);
            objects = new List<GameObject>();
            behaviours = new List<MonoBehaviour>();
            animators = new List<Animator>();
            routines = new List<Routine>();
            timers = new List<KeyValuePair<double, Action>>();
            destroyQueue = new List<Object>();
            Loaded = false;
            Errors = new List<string>();
            Time.now = 0;
            Time.deltaTime = 0;
            PlayerPrefs.Reset();
            Application.openedURLs.Clear();
            AudioSource.lastPlayed = null;
            AppLovin.Reset();
        }

        /// <summary>Records the first values of an assembly's statics; later calls restore them.</summary>
        public static void Snapshot(Assembly asm)
        {
            if (snapshots.TryGetValue(asm, out var saved))
            {
                foreach (var kv in saved) kv.Key.SetValue(null, Fresh(kv.Value));
                return;
            }
            var list = new List<KeyValuePair<FieldInfo, object>>();
            foreach (Type t in asm.GetTypes().Where(t => !t.ContainsGenericParameters && !t.IsInterface))
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral && !f.IsInitOnly) list.Add(new KeyValuePair<FieldInfo, object>(f, Fresh(f.GetValue(null))));
            }
            snapshots[asm] = list;
        }

        static object Fresh(object v)
        {
            if (v is Array a) return a.Clone();
            // A new process reruns static initializers, but here a list or dictionary comes back
            // empty even if its first value held items, and an array comes back as a shallow copy
            // of its first contents.
            if (v is IList || v is IDictionary) return Activator.CreateInstance(v.GetType());
            return v;
        }

        internal static void ActivationChanged(GameObject root, bool nowActive)
        {
            foreach (GameObject go in Subtree(root))
            {
                if (!go.activeInHierarchy && nowActive) continue;
                foreach (Component c in go.components.ToList())
                {
                    if (c is Animator an && !nowActive) an.Stop();
                    if (!(c is MonoBehaviour mb) || !Loaded) continue;
                    // Deactivation only ends the owner's coroutines; OnDisable is never called,
                    // unlike Unity.
                    if (nowActive) Enable(mb);
                    else foreach (Routine r in routines.Where(r => r.owner == mb)) r.done = true;
                }
            }
        }

        static void Enable(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (!mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
        }

        internal static IEnumerable<GameObject> Subtree(GameObject go)
        {
            yield return go;
            foreach (Transform c in go.transform.children.ToList())
                foreach (GameObject g in Subtree(c.gameObject)) yield return g;
        }

        public static string PathOf(GameObject go)
        {
            Transform p = go.transform.parent;
            return p == null ? go.name : PathOf(p.gameObject) + "/" + go.name;
        }

        internal static void Destroy(Object obj)
        {
            if (obj != null && !destroyQueue.Contains(obj)) destroyQueue.Add(obj);
        }

        /// <summary>
        /// Neither OnDisable nor OnDestroy is called, unlike Unity; components and objects are only
        /// flagged as destroyed and dropped from their lists.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            var go = (GameObject)obj;
            if (go.destroyed) return;
            if (go.activeInHierarchy) ActivationChanged(go, false);
            go.transform.SetParent(null);
            foreach (GameObject g in Subtree(go).ToList())
            {
                g.destroyed = true;
                foreach (Component comp in g.components) comp.destroyed = true;
                objects.Remove(g);
            }
        }

        // ---- reflection --------------------------------------------------------------------

        static Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + "::" + name;
            if (methodCache.TryGetValue(key, out MethodInfo cached)) return cached;
            MethodInfo found = null;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                         .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            methodCache[key] = found;
            return found;
        }

        internal static object Call(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null || m.GetParameters().Length != args.Length) return null;
            return Invoke(mb, m, args);
        }

        internal static object Invoke(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                return null;
            }
        }

        // ---- coroutines --------------------------------------------------------------------

        class Routine
        {
            public MonoBehaviour owner;
            public Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public object wait;
            public double resumeAt;
            public bool done;

            public bool Ready()
            {
                if (owner.destroyed || !owner.gameObject.activeInHierarchy) { done = true; return false; }
                switch (wait)
                {
                    case WaitForSeconds _: return Time.now >= resumeAt - 1e-6;
                    case AsyncOperation op: return op.isDone;
                    // Any other yield, including a Coroutine returned by StartCoroutine, resumes
                    // on the next frame, where Unity would wait for that coroutine to finish.
                    default: return true;
                }
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator e)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var r = new Routine { owner = owner };
            r.stack.Push(e);
            routines.Add(r);
            Advance(r);
            return new Coroutine();
        }

        internal static void StopAllCoroutines(MonoBehaviour owner)
        {
            foreach (Routine r in routines) if (r.owner == owner) r.done = true;
        }

        static void Advance(Routine r)
        {
            while (true)
            {
                IEnumerator top = r.stack.Peek();
                if (!top.MoveNext())
                {
                    r.stack.Pop();
                    if (r.stack.Count == 0) { r.done = true; return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
                r.wait = y;
                if (y is WaitForSeconds w) r.resumeAt = Time.now + w.seconds;
                return;
            }
        }
    }

    /// <summary>Instantiate: copies a GameObject tree with its components' serialized fields, and
    /// points references into the copied tree (events included) at the copies.</summary>
    static class Cloner
    {
        public static Object Clone(Object original)
        {
            GameObject root = original is Component c ? c.gameObject : (GameObject)original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(root, null, map);
            foreach (var kv in map.Where(kv => kv.Key is Component).ToList())
                CopyFields(kv.Key, kv.Value, map);
            if (Engine.Loaded && copy.activeInHierarchy) Engine.ActivationChanged(copy, true);
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(parent == null ? src.name + "(Clone)" : src.name);
            go.active = src.active;
            map[src] = go;
            map[src.transform] = go.transform;
            if (parent != null) { go.transform._parent = parent; parent.children.Add(go.transform); }
            foreach (Component sc in src.components.Skip(1))
            {
                var cc = (Component)Activator.CreateInstance(sc.GetType(), true);
                cc.gameObject = go;
                go.components.Add(cc);
                map[sc] = cc;
            }
            foreach (Transform child in src.transform.children) CopyTree(child.gameObject, go.transform, map);
            // Components are registered once the whole tree exists; Awake waits for the caller.
            foreach (Component cc in go.components.Skip(1))
            {
                if (cc is Animator a) Engine.animators.Add(a);
                if (cc is MonoBehaviour mb) Engine.behaviours.Add(mb);
            }
            return go;
        }

        static void CopyFields(Object src, Object dst, Dictionary<Object, Object> map)
        {
            if (src is Transform st)
            {
                var dt = (Transform)dst;
                dt.localPosition = st.localPosition;
                dt.localScale = st.localScale;
                dt.localRotation = st.localRotation;
                // Of the RectTransform layout only sizeDelta is copied, where Unity copies the
                // anchors and pivot as well.
                if (st is RectTransform sr) ((RectTransform)dt).sizeDelta = sr.sizeDelta;
                return;
            }
            for (Type t = src.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (JsonUtility.Serialized(f)) f.SetValue(dst, Remap(f.GetValue(src), map));
        }

        internal static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            if (v is UnityEngine.Events.UnityEventBase e) return e.CloneFor(map);
            return v;
        }
    }
}
