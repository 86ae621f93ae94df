// Stand-in for the Unity engine: the player loop, scene loading and 2D physics, driven by host/ and tests/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static float FixedStep = 0.02f;
        public static string PrefsPath = "playerprefs.prefs";
        public static Action<string> Log = Console.WriteLine;
        public static bool Building;
        public static IEnumerable<GameObject> SceneObjects => Live().ToList();

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Component> bodies = new List<Component>();
        static List<GameObject> pending = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(GameObject obj, double at)> timers = new List<(GameObject, double)>();
        static readonly List<GameObject> doomed = new List<GameObject>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly Dictionary<Type, MethodInfo[]> hooks = new Dictionary<Type, MethodInfo[]>();
        static readonly string[] hookNames = { "FixedUpdate", "Update", "LateUpdate" };
        internal static readonly HashSet<KeyCode> keysNext = new HashSet<KeyCode>(), keys = new HashSet<KeyCode>();
        internal static string loadNext;
        internal static double now;
        static int frame;

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        public static void LoadScene(string name)
        {
            loadNext = null;
            if (!scenes.TryGetValue(name, out var build)) { Log("Error: Scene '" + name + "' couldn't be loaded."); return; }
            foreach (var g in Live().Where(g => g.transform.parent == null && !g.ddol).ToList()) DestroyNow(g);
            Compact();
            Application.loadedLevelName = name;
            Building = true;
            try { build(); } finally { Building = false; }
            var p = pending;
            pending = new List<GameObject>();
            foreach (var g in p) if (g.activeInHierarchy) Activate(g);
        }

        public static void Step(float dt)
        {
            frame++;
            Time.deltaTime = dt * Time.timeScale;
            now += Time.deltaTime;
            keys.Clear(); keys.UnionWith(keysNext); keysNext.Clear();
            Starts();
            // FixedUpdate and physics run exactly once per Step, with the frame's scaled delta.
            // Unity instead runs them zero or more times per frame on Time.fixedDeltaTime. With
            // timeScale 0 both are skipped, as in Unity.
            if (Time.deltaTime > 0) { Each(0); Physics(Time.deltaTime); Starts(); }
            Each(1);
            foreach (var c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
                if (c.frame != frame && now >= c.until) Advance(c);
            }
            coroutines.RemoveAll(c => c.done);
            Each(2);
            foreach (var t in timers.Where(t => now >= t.at).ToList()) { timers.Remove(t); doomed.Add(t.obj); }
            while (doomed.Count > 0) { var o = doomed[0]; doomed.RemoveAt(0); DestroyNow(o); }
            keys.Clear();
            Compact();
            PlayerPrefs.Flush();
            if (loadNext != null) LoadScene(loadNext);
        }

        public static void Run(float seconds)
        {
            for (double t = FixedStep; t <= seconds + 1e-6; t += FixedStep) Step(FixedStep);
        }

        public static void Reset()
        {
            foreach (var g in objects) { g.destroyed = true; foreach (var c in g.comps) c.destroyed = true; }
            objects.Clear(); behaviours.Clear(); bodies.Clear(); pending.Clear(); coroutines.Clear(); timers.Clear(); doomed.Clear(); touching.Clear();
            keys.Clear(); keysNext.Clear();
            loadNext = null; Building = false; frame = 0; now = 0;
            Time.timeScale = 1; Time.deltaTime = 0;
            Application.loadedLevelName = "";
            PlayerPrefs.Reload();
        }

        public static GameObject Prefab(string name, Transform parent = null)
        {
            var g = new GameObject(name);
            if (parent == null) g.asset = true; else g.transform.SetParent(parent, false);
            return g;
        }

        public static void PressKey(KeyCode key) => keysNext.Add(key);

        // ---- objects and lifecycle
        internal static IEnumerable<GameObject> Live() => objects.Where(g => !g.destroyed && !g.IsAsset);
        internal static void Register(GameObject g) { objects.Add(g); if (Building) pending.Add(g); }
        internal static void Attach(GameObject g, Component c)
        {
            c.go = g;
            g.comps.Add(c);
            if (c is MonoBehaviour mb)
            {
                behaviours.Add(mb);
                if (!hooks.TryGetValue(mb.GetType(), out mb.hooks)) hooks[mb.GetType()] = mb.hooks = hookNames.Select(n => Method(mb.GetType(), n)).ToArray();
            }
            if (c is Rigidbody2D || c is Collider2D) bodies.Add(c);
        }
        static void Compact() { objects.RemoveAll(g => g.destroyed); behaviours.RemoveAll(c => c.destroyed); bodies.RemoveAll(c => c.destroyed); }
        internal static void Added(GameObject g)
        {
            if (Building) pending.Add(g);
            else if (g.activeInHierarchy) Activate(g);
        }

        internal static List<GameObject> ActiveTree(GameObject g)
        {
            var r = new List<GameObject>();
            void Walk(GameObject x) { r.Add(x); foreach (var k in x.transform.kids) if (k.gameObject.self) Walk(k.gameObject); }
            Walk(g);
            return r;
        }

        internal static void Activate(GameObject g)
        {
            foreach (var c in g.comps.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                if (!g.activeInHierarchy) return;
                if (!mb.awoken) { if (Building) { pending.Add(g); continue; } mb.awoken = true; Run(mb, "Awake"); }
                Sync(mb);
            }
        }

        internal static void Deactivate(GameObject g)
        {
            if (g.activeInHierarchy) return;
            foreach (var c in g.comps.ToArray()) if (c is MonoBehaviour mb) Sync(mb);
            StopCo(c => c.owner.go == g);
        }

        internal static void Sync(MonoBehaviour mb)
        {
            bool want = !mb.destroyed && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy;
            if (want == mb.onEnabled) return;
            mb.onEnabled = want;
            Run(mb, want ? "OnEnable" : "OnDisable");
        }

        static void Starts()
        {
            for (int i = 0, n = behaviours.Count; i < n; i++)
            {
                var mb = behaviours[i];
                if (mb.onEnabled && !mb.started && !mb.destroyed) { mb.started = true; Run(mb, "Start"); }
            }
        }

        static void Each(int hook)
        {
            for (int i = 0, n = behaviours.Count; i < n; i++)
            {
                var mb = behaviours[i];
                if (mb.hooks[hook] is MethodInfo m && mb.started && mb.onEnabled && !mb.destroyed && mb.go.activeInHierarchy) Call(mb, m, null, false);
            }
        }

        internal static MethodInfo Method(Type t, string name)
        {
            if (methods.TryGetValue((t, name), out var m)) return m;
            for (var b = t; m == null && b != null && b != typeof(MonoBehaviour); b = b.BaseType)
                m = b.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[(t, name)] = m;
        }

        internal static object Call(object target, MethodInfo m, object arg, bool hasArg)
        {
            var ps = m.GetParameters();
            var t = ps.Length == 0 ? null : ps[0].ParameterType;
            try { return m.Invoke(target, t == null ? null : new[] { hasArg || !t.IsValueType ? arg : Activator.CreateInstance(t) }); }
            catch (TargetInvocationException e) { Log(e.InnerException.ToString()); }
            catch (ArgumentException e) { Log("Error: Failed to call function " + m.Name + " of class " + m.DeclaringType.Name + ": " + e.Message); }
            return null;
        }

        static void Run(MonoBehaviour mb, string name, object arg = null, bool hasArg = false)
        {
            var m = Method(mb.GetType(), name);
            if (m != null && Call(mb, m, arg, hasArg) is IEnumerator e) StartCo(mb, e);
        }

        internal static void Send(GameObject g, string name, object arg, bool hasArg, SendMessageOptions opts, bool force = false)
        {
            bool any = false;
            if (force || g.activeInHierarchy)
                foreach (var c in g.comps.ToArray())
                    if (c is MonoBehaviour mb && !mb.destroyed && Method(mb.GetType(), name) != null) { any = true; Run(mb, name, arg, hasArg); }
            if (!any && opts == SendMessageOptions.RequireReceiver) Log("Error: SendMessage " + name + " has no receiver!");
        }

        // ---- coroutines
        internal static Coroutine StartCo(MonoBehaviour mb, IEnumerator routine)
        {
            if (!mb.gameObject.activeInHierarchy) { Log("Error: Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!"); return null; }
            if (routine == null) return null;
            var c = new Coroutine { owner = mb };
            c.stack.Add(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCo(Func<Coroutine, bool> which) { foreach (var c in coroutines) if (which(c)) c.done = true; }

        static void Advance(Coroutine c)
        {
            c.frame = frame;
            while (!c.done)
            {
                var top = c.stack[c.stack.Count - 1];
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Log(e.ToString()); c.done = true; return; }
                if (c.done) return;
                if (!more) { c.stack.RemoveAt(c.stack.Count - 1); c.done = c.stack.Count == 0; continue; }
                if (top.Current is IEnumerator nested) { c.stack.Add(nested); continue; }
                // Any other yield value, such as WaitForEndOfFrame or WaitForFixedUpdate, just
                // resumes on a later Step. Unity resumes WaitForEndOfFrame later in the same
                // frame.
                if (top.Current is WaitForSeconds w) c.until = now + w.seconds - 1e-5;
                return;
            }
        }

        // ---- instantiate and destroy
        internal static GameObject Clone(GameObject src, Vector3? pos, Quaternion? rot)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var root = CloneTree(src, null, map);
            root.name = src.name + "(Clone)";
            root.transform.lp = pos ?? src.transform.position;
            root.transform.lr = rot ?? src.transform.rotation;
            foreach (var k in map.Values.OfType<Component>().Where(k => !(k is Transform)).ToList()) Remap(k, map);
            if (!Building && root.activeInHierarchy) foreach (var g in ActiveTree(root)) Activate(g);
            return root;
        }

        static GameObject CloneTree(GameObject s, Transform parent, Dictionary<object, object> map)
        {
            var g = new GameObject(s.name) { tag = s.tag, self = s.self };
            map[s] = g; map[s.transform] = g.transform;
            g.transform.lp = s.transform.lp; g.transform.lr = s.transform.lr; g.transform.ls = s.transform.ls;
            if (parent != null) { g.transform.parent_ = parent; parent.kids.Add(g.transform); }
            foreach (var c in s.comps.Where(c => !(c is Transform) && !c.destroyed))
            {
                var k = c.CloneRaw();
                if (k is MonoBehaviour mb) mb.awoken = mb.started = mb.onEnabled = false;
                Attach(g, k);
                map[c] = k;
            }
            foreach (var kid in s.transform.kids) CloneTree(kid.gameObject, g.transform, map);
            return g;
        }

        static void Remap(Component k, Dictionary<object, object> map)
        {
            object M(object v) => v != null && map.TryGetValue(v, out var n) ? n : v;
            for (var t = k.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    var v = f.GetValue(k);
                    if (v is Object) f.SetValue(k, M(v));
                    else if (v is Array a)
                    {
                        var n = (Array)a.Clone();
                        if (a.Rank == 1 && !a.GetType().GetElementType().IsValueType) for (int i = 0; i < n.Length; i++) n.SetValue(M(n.GetValue(i)), i);
                        f.SetValue(k, n);
                    }
                    else if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
                    {
                        var n = (IList)Activator.CreateInstance(v.GetType());
                        foreach (var e in l) n.Add(M(e));
                        f.SetValue(k, n);
                    }
                }
        }

        internal static void Destroy(GameObject obj, float t)
        {
            if (obj == null) return;
            if (t > 0) timers.Add((obj, now + t)); else doomed.Add(obj);
        }

        internal static void DestroyNow(GameObject g)
        {
            if (g == null) return;
            var all = new List<GameObject>();
            void Walk(GameObject x) { all.Add(x); foreach (var k in x.transform.kids) Walk(k.gameObject); }
            Walk(g);
            var mbs = all.SelectMany(x => x.comps.OfType<MonoBehaviour>()).ToList();
            foreach (var mb in mbs) if (mb.onEnabled) { mb.onEnabled = false; Run(mb, "OnDisable"); }
            foreach (var mb in mbs) if (mb.awoken) Run(mb, "OnDestroy");
            foreach (var x in all) { x.destroyed = true; foreach (var c in x.comps) c.destroyed = true; }
            g.transform.parent_?.kids.Remove(g.transform);
            StopCo(c => c.owner.destroyed);
        }

        // ---- 2D physics: move bodies, then report new overlaps
        static void Physics(float dt)
        {
            var shapes = new List<(Collider2D c, Rigidbody2D rb, Vector3 p, Vector2 h, float r)>();
            foreach (var rb in bodies.OfType<Rigidbody2D>())
            {
                if (rb.destroyed || !rb.go.activeInHierarchy) continue;
                // Force goes straight into velocity, with no mass, gravity or drag. In Unity's
                // Rigidbody2D, force is divided by mass and gravity pulls bodies whose gravity
                // scale is above zero.
                if (!rb.isKinematic) rb.velocity += rb.force * dt;
                rb.force = Vector2.zero;
                if (rb.velocity != Vector2.zero) rb.transform.position += (Vector3)(rb.velocity * dt);
            }
            foreach (var c in bodies.OfType<Collider2D>())
            {
                var g = c.go;
                if (c.destroyed || !c.enabled || !g.activeInHierarchy) continue;
                Vector3 s = g.transform.lossyScale, p = g.transform.position;
                s = new Vector3(Math.Abs(s.x), Math.Abs(s.y), 1);
                if (c is BoxCollider2D b) shapes.Add((c, Body(c), p, new Vector2(b.size.x * s.x / 2, b.size.y * s.y / 2), -1));
                else if (c is CircleCollider2D cc) shapes.Add((c, Body(c), p, Vector2.zero, cc.radius * Math.Max(s.x, s.y)));
            }
            var now_ = new HashSet<(Collider2D, Collider2D)>();
            var enter = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < shapes.Count; i++)
                for (int j = i + 1; j < shapes.Count; j++)
                {
                    var a = shapes[i]; var b = shapes[j];
                    if (a.rb == null && b.rb == null || a.rb == b.rb || !Overlap(a.p, a.h, a.r, b.p, b.h, b.r)) continue;
                    now_.Add((a.c, b.c));
                    if (!touching.Contains((a.c, b.c))) enter.Add((a.c, b.c));
                }
            touching = now_;
            foreach (var (a, b) in enter)
            {
                // Every new overlap sends OnTriggerEnter2D to both objects, even to inactive ones.
                // There is no isTrigger check, no OnCollisionEnter2D, no stay or exit message and
                // no push apart, unlike Unity 2D physics.
                if (!a.destroyed) Send(a.gameObject, "OnTriggerEnter2D", b, true, SendMessageOptions.DontRequireReceiver, true);
                if (!b.destroyed) Send(b.gameObject, "OnTriggerEnter2D", a, true, SendMessageOptions.DontRequireReceiver, true);
            }
        }

        static Rigidbody2D Body(Collider2D c)
        {
            for (var t = c.transform; t != null; t = t.parent) if (t.gameObject.GetComponent(typeof(Rigidbody2D)) is Rigidbody2D rb) return rb;
            return null;
        }

        static bool Overlap(Vector3 p, Vector2 h, float r, Vector3 q, Vector2 k, float s)
        {
            // Boxes are axis-aligned and ignore rotation, unlike Unity's colliders, which turn
            // with their transform.
            if (r < 0 && s < 0) return Math.Abs(p.x - q.x) < h.x + k.x && Math.Abs(p.y - q.y) < h.y + k.y;
            if (r >= 0 && s >= 0) return (p.x - q.x) * (p.x - q.x) + (p.y - q.y) * (p.y - q.y) < (r + s) * (r + s);
            if (r >= 0) return Overlap(q, k, s, p, h, r);
            float dx = q.x - Mathf.Clamp(q.x, p.x - h.x, p.x + h.x), dy = q.y - Mathf.Clamp(q.y, p.y - h.y, p.y + h.y);
            return dx * dx + dy * dy < s * s;
        }
    }
}
