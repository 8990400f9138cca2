// Stand-in for Unity's player loop: life cycle, frames, coroutines, timers, destroy, instantiate, scene loads; EngineHost is the host's handle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class EngineHost
    {
        public static string ResourcesRoot { get => Resources.root; set => Resources.root = value; }
        public static string PersistentDataPath { get => Application.persistentPath; set => Application.persistentPath = value; }
        public static RuntimePlatform Platform { get => Application.platform; set => Application.platform = value; }
        public static Func<string, IEnumerable<Type>> SceneResolver { get; set; }
        // The scripts that a prefab loaded from Resources (path as asked, e.g. "Prefab/Model/TYmeinv") holds, as its scene holds a root's.
        public static Func<string, IEnumerable<Type>> PrefabResolver { get; set; }
        public static void Step(float deltaTime) => Engine.Step(deltaTime);
        public static GameObject[] Roots => Engine.Scene().Where(g => g.transform.parent == null && g.activeSelf).ToArray();
        // A host's path: each name may end in #n, the n-th active child of that name (1-based); a plain name takes an active child before a hidden one.
        public static GameObject Find(string path)
        {
            var parts = path.TrimStart('/').Split('/');
            var roots = Engine.Scene().Where(g => g.transform.parent == null).Select(g => g.transform);
            return Engine.Named(roots, parts, 0).FirstOrDefault()
                ?? (parts.Length == 1 && !path.StartsWith("/") ? Engine.Named(Engine.Scene().Select(g => g.transform), parts, 0).FirstOrDefault() : null);
        }
        public static string PathOf(GameObject g) => g.transform.parent == null ? g.name : PathOf(g.transform.parent.gameObject) + "/" + g.name;
        public static bool Call(GameObject target, string method, string arg) => Engine.HostCall(target, method, arg);
        public static bool QuitRequested => Application.quit;
        // The host's tap on a thing of the 3D scene puts the pointer on its collider (at its screen point through the main camera).
        public static void PointAt(Collider c)
        {
            Physics.pointed = c;
            if (Camera.main != null) Input.mousePosition = Camera.main.WorldToScreenPoint(c.bounds.center);
        }
        // The player quits, as Unity's does: OnApplicationQuit to the live scripts, then the PlayerPrefs set without Save are written.
        public static void Quit() { foreach (var b in Engine.Live()) Engine.Call(b, "OnApplicationQuit", null, false); PlayerPrefs.Save(); }
    }

    static class Engine
    {
        internal class Timer { public MonoBehaviour owner; public string method; public float at, repeat; }
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Timer> invokes = new List<Timer>();
        static readonly List<(Object o, float at)> doomed = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<(string name, bool additive, AsyncOperation op)> sceneLoads = new List<(string, bool, AsyncOperation)>();
        static bool endOfFrame;

        internal static IEnumerable<GameObject> Scene() => objects.Where(g => !g.destroyed && !g.transform.root.gameObject.isAsset).ToList();

        internal static GameObject Find(string path, bool includeInactive = false)
        {
            var parts = path.TrimStart('/').Split(new[] { '/' }, 2);
            foreach (var r in Scene().Where(g => g.transform.parent == null && g.name == parts[0]))
            {
                var t = parts.Length > 1 ? r.transform.Find(parts[1]) : r.transform;
                if (t != null && (includeInactive || t.gameObject.activeInHierarchy)) return t.gameObject;
            }
            if (parts.Length == 1 && !path.StartsWith("/"))
                return Scene().FirstOrDefault(g => g.name == path && (includeInactive || g.activeInHierarchy));
            return null;
        }

        internal static IEnumerable<GameObject> Named(IEnumerable<Transform> level, string[] parts, int i)
        {
            string name = parts[i];
            int hash = name.LastIndexOf('#'), n = 0;
            if (hash > 0 && int.TryParse(name.Substring(hash + 1), out n)) name = name.Substring(0, hash);
            var named = level.Where(t => t.name == name).OrderBy(t => !t.gameObject.activeSelf);
            var picks = n > 0 ? named.Where(t => t.gameObject.activeSelf).Skip(n - 1).Take(1) : named;
            return picks.SelectMany(t => i + 1 == parts.Length ? new[] { t.gameObject } : Named(t.children.ToList(), parts, i + 1));
        }

        internal static GameObject Root(Object o) => ((o as GameObject) ?? (o as Component)?.gameObject)?.transform.root.gameObject;

        // ---- life cycle ----
        static MethodInfo Method(Type t, string name)
        {
            if (methods.TryGetValue((t, name), out var m)) return m;
            for (var k = t; m == null && k != null && k != typeof(MonoBehaviour); k = k.BaseType)
                m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            return methods[(t, name)] = m;
        }

        internal static object Call(object target, string name, object arg, bool withArg)
        {
            var m = Method(target.GetType(), name);
            if (m == null) return null;
            try { return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { withArg ? arg : null }); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        static void Message(Component c, string name)
        {
            if (c is MonoBehaviour mb && Call(mb, name, null, false) is IEnumerator e) StartCoroutine(mb, e);
        }

        internal static void Attach(GameObject g, Component c)
        {
            c.go = g;
            g.components.Add(c);
            if (c is MonoBehaviour mb) behaviours.Add(mb);
        }

        internal static Component Add(GameObject g, Type t, List<Type> chain)
        {
            foreach (var r in t.GetCustomAttributes<RequireComponent>(true)) if (g.GetComponent(r.type) == null) Add(g, r.type, chain);
            var c = (Component)Create(t);
            Attach(g, c);
            if (c is MonoBehaviour) Fill(c, c, "", chain ?? new List<Type>());
            if (g.activeInHierarchy) Wake(c);
            return c;
        }

        static object Create(Type t)
        {
            try { return Activator.CreateInstance(t, true); }
            catch (MissingMethodException) { return RuntimeHelpers.GetUninitializedObject(t); }
        }

        static void Wake(Component c)
        {
            if (c.destroyed) return;
            if (!c.awoken) { c.awoken = true; Message(c, "Awake"); }
            if (c is Behaviour b && b.on && !b.lit && !c.destroyed && c.go.activeInHierarchy) { b.lit = true; Message(c, "OnEnable"); }
        }

        // One OnDisable for each OnEnable, as in Unity.
        static void Disable(Component c) { if (c is Behaviour b && b.lit) { b.lit = false; Message(c, "OnDisable"); } }

        static readonly string[] standIns = { typeof(Object).Assembly.GetName().Name, "NGUI" };
        static IEnumerable<FieldInfo> Serialized(Type t, bool backing)
        {
            for (var k = t; k != null && k != typeof(MonoBehaviour) && k != typeof(Behaviour) && k != typeof(Component); k = k.BaseType)
                foreach (var f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField))) || backing && f.Name.EndsWith("k__BackingField"))
                        yield return f;
        }

        // Unity fills serialized fields from the scene; here a null field, or a null slot of an array the code itself sized, gets a blank
        // placeholder: a child object for a GameObject or Component; for a [Serializable] class of the game's an instance filled the same way
        // (its children named field.member). A type already being filled up the chain is skipped; the fill stops at depth 10, where the
        // guard has ended every fill in src/ anyway (the biggest forms, e.g. EquipMgr, make about 2000 objects in under 0.3 s).
        const int depth = 10;
        static void Fill(object o, Component host, string prefix, List<Type> chain)
        {
            chain.Add(o.GetType());
            foreach (var f in Serialized(o.GetType(), false))
            {
                if (standIns.Contains(f.DeclaringType.Assembly.GetName().Name)) continue;
                var ft = f.FieldType;
                var v = f.GetValue(o);
                if (v is Array a && a.Rank == 1)
                    for (int i = 0; i < a.Length; i++) { if (a.GetValue(i) == null) a.SetValue(Placeholder(host, prefix + f.Name + "[" + i + "]", ft.GetElementType(), chain), i); }
                else if (v != null) continue;
                else if (ft.IsArray) f.SetValue(o, Array.CreateInstance(ft.GetElementType(), new int[ft.GetArrayRank()]));
                else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(o, Activator.CreateInstance(ft));
                else f.SetValue(o, Placeholder(host, prefix + f.Name, ft, chain));
            }
            chain.RemoveAt(chain.Count - 1);
        }

        static object Placeholder(Component host, string name, Type t, List<Type> chain)
        {
            if (t.IsAbstract || chain.Count >= depth && t != typeof(GameObject) || chain.Contains(t)) return null;
            if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
            {
                var child = new GameObject(name);
                child.transform.SetParent(host.transform, false);
                return t == typeof(GameObject) ? child : t == typeof(Transform) ? child.transform : Add(child, t, chain);
            }
            if (!Inline(t)) return null;
            var o = Create(t);
            Fill(o, host, name + ".", chain);
            return o;
        }

        // A [Serializable] class of the game's, which Unity keeps inline in the component that holds it.
        static bool Inline(Type t) => t.IsClass && !t.IsGenericType && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t)
            && !typeof(Object).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly && !standIns.Contains(t.Assembly.GetName().Name);

        internal static bool HostCall(GameObject g, string name, string arg)
        {
            var mb = g.components.OfType<MonoBehaviour>().FirstOrDefault(c => Method(c.GetType(), name) != null);
            if (mb == null) return false;
            var p = Method(mb.GetType(), name).GetParameters();
            Call(mb, name, p.Length == 0 ? null : p[0].ParameterType == typeof(GameObject) ? g : Convert.ChangeType(arg, p[0].ParameterType), true);
            return true;
        }

        internal static void Send(GameObject g, string name, object arg, SendMessageOptions opt)
        {
            bool any = false;
            if (g.activeInHierarchy)
                foreach (var c in g.components.OfType<MonoBehaviour>().ToList())
                    if (Method(c.GetType(), name) != null) { any = true; Call(c, name, arg, true); }
            if (!any && opt == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        internal static void SetEnabled(Behaviour b, bool v)
        {
            if (b.on == v) return;
            b.on = v;
            if (b.go == null || !b.go.activeInHierarchy || b.destroyed) return;
            if (v) Wake(b); else Disable(b);
        }

        internal static void SetActive(GameObject g, bool v)
        {
            if (g.active == v) return;
            bool was = g.activeInHierarchy;
            g.active = v;
            ActiveChanged(g, was);
        }

        internal static void ActiveChanged(GameObject g, bool was)
        {
            if (g.activeInHierarchy != was) Toggle(g, was);
        }

        static void Toggle(GameObject g, bool was)
        {
            foreach (var c in g.components.ToList())
                if (was) { Disable(c); if (c is MonoBehaviour mb) coroutines.RemoveAll(k => k.owner == mb); }
                else Wake(c);
            foreach (var t in g.transform.children.ToList()) if (t.gameObject.active && !t.gameObject.destroyed) Toggle(t.gameObject, was);
        }

        static IEnumerable<GameObject> Tree(GameObject g) => new[] { g }.Concat(g.transform.children.SelectMany(c => Tree(c.gameObject)));

        // ---- destroy ----
        internal static void Destroy(Object o, float t) { if (!ReferenceEquals(o, null)) doomed.Add((o, Time.time + t)); }

        internal static void DestroyNow(Object o)
        {
            if (ReferenceEquals(o, null) || o.destroyed) return;
            if (o is GameObject g)
            {
                foreach (var c in g.transform.children.ToList()) DestroyNow(c.gameObject);
                foreach (var c in g.components.ToList()) Kill(c);
                g.destroyed = true;
                g.transform.parent?.children.Remove(g.transform);
                objects.Remove(g);
            }
            else if (o is Transform tr) DestroyNow(tr.gameObject);
            else if (o is Component c) Kill(c);
            else o.destroyed = true;
        }

        static void Kill(Component c)
        {
            Disable(c);
            if (c.awoken) Message(c, "OnDestroy");
            c.destroyed = true;
            if (!(c is Transform)) c.go.components.Remove(c);
            if (c is MonoBehaviour mb) { behaviours.Remove(mb); coroutines.RemoveAll(k => k.owner == mb); invokes.RemoveAll(k => k.owner == mb); }
        }

        // ---- instantiate ----
        internal static Object Clone(Object o)
        {
            if (!o) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = (o as GameObject) ?? (o as Component)?.gameObject;
            if (src == null) return o.Copy();
            var map = new Dictionary<Object, Object>();
            var copy = CopyTree(src, map);
            copy.name = src.name + "(Clone)";
            copy.transform.position = src.transform.position;
            copy.transform.rotation = src.transform.rotation;
            foreach (var kv in map.Where(kv => kv.Key is Component && !(kv.Key is Transform)).ToList())
                foreach (var f in Serialized(kv.Key.GetType(), true)) f.SetValue(kv.Value, Remap(f.GetValue(kv.Key), map));
            foreach (var g in Tree(copy).Where(x => x.activeInHierarchy).ToList())
                foreach (var c in g.components.ToList()) Wake(c);
            return map[o];
        }

        static GameObject CopyTree(GameObject s, Dictionary<Object, Object> map)
        {
            var g = new GameObject(s.name) { active = s.active, layer = s.layer };
            map[s] = g;
            map[s.transform] = g.transform;
            g.transform.localPosition = s.transform.localPosition;
            g.transform.localRotation = s.transform.localRotation;
            g.transform.localScale = s.transform.localScale;
            foreach (var c in s.components.Where(c => !(c is Transform)))
            {
                var n = (Component)Create(c.GetType());
                if (c is Behaviour b) ((Behaviour)n).on = b.on;
                Attach(g, n);
                map[c] = n;
            }
            foreach (var ch in s.transform.children) CopyTree(ch.gameObject, map).transform.SetParent(g.transform, false);
            return g;
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out var n) ? n : o;
            if (v != null && Inline(v.GetType()))
            {
                var r = Create(v.GetType());
                foreach (var f in Serialized(v.GetType(), true)) f.SetValue(r, Remap(f.GetValue(v), map));
                return r;
            }
            if (v is Array a)
            {
                var r = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) r.SetValue(Remap(a.GetValue(i), map), i);
                return r;
            }
            if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var r = (IList)Activator.CreateInstance(v.GetType());
                foreach (var x in l) r.Add(Remap(x, map));
                return r;
            }
            return v;
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator e)
        {
            if (e == null) return null;
            if (!mb.go.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!"); return null; }
            var co = new Coroutine { owner = mb };
            co.stack.Push(e);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            while (true)
            {
                var top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); more = false; co.stack.Clear(); }
                if (!more)
                {
                    if (co.stack.Count > 0) co.stack.Pop();
                    if (co.stack.Count == 0) { co.done = true; coroutines.Remove(co); return; }
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.wait = y;
                co.frame = Time.frameCount;
                co.endPhase = endOfFrame;
                co.until = y is WaitForSeconds w ? Time.time + w.seconds : 0f;
                return;
            }
        }

        static bool Ready(Coroutine co) => co.wait switch
        {
            WaitForEndOfFrame _ => endOfFrame && !(co.endPhase && co.frame == Time.frameCount),
            WaitForSeconds _ => Time.time >= co.until,
            Coroutine c => c.done,
            AsyncOperation a => a.isDone,
            _ => !endOfFrame && co.frame < Time.frameCount,
        };

        static void RunCoroutines()
        {
            foreach (var co in coroutines.ToList())
                if (coroutines.Contains(co) && !co.owner.destroyed && Ready(co)) Advance(co);
        }

        // ---- frame ----
        internal static void Step(float dt)
        {
            Time.Advance(dt);
            foreach (var b in Live()) if (!b.started) { b.started = true; Message(b, "Start"); }
            while (Time.fixedTime + Time.fixedDeltaTime <= Time.time)
            {
                Time.fixedTime += Time.fixedDeltaTime;
                Each("FixedUpdate");
            }
            Each("Update");
            foreach (var t in invokes.Where(t => t.at <= Time.time).ToList())
            {
                if (t.repeat < 0) invokes.Remove(t); else t.at += Math.Max(t.repeat, 0.0001f);
                if (!t.owner.destroyed) Call(t.owner, t.method, null, false);
            }
            RunCoroutines();
            Each("LateUpdate");
            endOfFrame = true;
            RunCoroutines();
            endOfFrame = false;
            // Delayed destroys run after the end-of-frame coroutines, so a coroutine waiting on
            // WaitForEndOfFrame still finds the object, where Unity has already destroyed it
            // before rendering and so before that wait ends.
            foreach (var d in doomed.Where(d => d.at <= Time.time).ToList()) { doomed.Remove(d); DestroyNow(d.o); }
            // every load asked for in the frame, in order; one asked for while loading waits for the next frame
            var loads = sceneLoads.ToList();
            sceneLoads.Clear();
            foreach (var (name, additive, op) in loads)
            {
                if (!additive) foreach (var g in Scene().Where(g => g.transform.parent == null && !g.dontDestroy).ToList()) DestroyNow(g);
                // A loaded scene is only one new root per script type that SceneResolver names,
                // each root named after its type and holding that script (with whatever Add fills
                // in), not the saved objects Unity would read from the scene; with no resolver the
                // scene loads empty.
                foreach (var t in EngineHost.SceneResolver?.Invoke(name) ?? Type.EmptyTypes) new GameObject(t.Name).AddComponent(t);
                // The operation is done within the step that took the request, after that step's
                // coroutines ran, so a coroutine waiting on it resumes in the next step, where
                // Unity's asynchronous loads can take several frames.
                op.done = true;
            }
        }

        internal static List<MonoBehaviour> Live() => behaviours.Where(b => !b.destroyed && b.on && b.awoken && b.go.activeInHierarchy).ToList();
        static void Each(string method)
        {
            foreach (var b in Live()) if (b.started && !b.destroyed && b.isActiveAndEnabled && Method(b.GetType(), method) != null) Call(b, method, null, false);
        }

        internal static AsyncOperation LoadScene(string name, bool additive)
        {
            var op = new AsyncOperation();
            sceneLoads.Add((name, additive, op));
            return op;
        }
    }
}
