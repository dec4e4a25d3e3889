// Stands in for Unity's player loop: MonoBehaviour (coroutines, Invoke), Time, yield instructions, and the host-driven
// `Engine` (not a Unity type) that steps frames on a simulated clock, runs the lifecycle, Destroy, Instantiate and scene switches.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.Events;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken, m_EnableCalled, m_Started;
        internal List<Coroutine> m_Coroutines = new List<Coroutine>();
        internal List<Engine.InvokeEntry> m_Invokes = new List<Engine.InvokeEntry>();

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        // as in Unity, stops only coroutines started by name, and none is
        public void StopCoroutine(string methodName) { }
        public void StopAllCoroutines() { foreach (var co in m_Coroutines.ToArray()) Engine.Stop(co); }

        public void Invoke(string methodName, float time) => m_Invokes.Add(new Engine.InvokeEntry { name = methodName, at = Engine.s_Time + time, rate = -1 });
        public void InvokeRepeating(string methodName, float time, float repeatRate) => m_Invokes.Add(new Engine.InvokeEntry { name = methodName, at = Engine.s_Time + time, rate = repeatRate });
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal object m_Wait;
        internal double m_ResumeAt;
        internal int m_Stamp;
        internal bool m_Done, m_Nested;
    }
    public sealed class WaitForSeconds : YieldInstruction { internal float m_Seconds; public WaitForSeconds(float seconds) { m_Seconds = seconds; } }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        internal string m_Scene;
        internal int m_Frame;
        internal bool m_Ready;
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }

    public static class Time
    {
        /// <summary>
        /// This always gives the frame's simulated time, even inside FixedUpdate, whereas Unity's
        /// Time.time returns Time.fixedTime while FixedUpdate runs.
        /// </summary>
        public static float time => (float)Engine.s_Time;
        public static float deltaTime => Engine.s_InFixed ? fixedDeltaTime : Engine.s_DeltaTime;
        /// <summary>
        /// In this stub the value is fixed at 0.02 and has no setter, while Unity lets scripts
        /// assign Time.fixedDeltaTime.
        /// </summary>
        public static float fixedDeltaTime { get; } = 0.02f;
    }

    /// <summary>The host's side of the stand-in (not a Unity type): advances simulated frames and holds registries.</summary>
    public static class Engine
    {
        internal sealed class InvokeEntry { public string name; public double at; public float rate; }

        internal static double s_Time, s_FixedAcc;
        internal static float s_DeltaTime;
        internal static int s_Frame, s_UpdateStamp, s_Suspend;
        internal static bool s_InFixed;
        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<Object> s_DestroyQueue = new List<Object>();
        static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, GameObject> s_Prefabs = new Dictionary<string, GameObject>();
        internal static readonly Dictionary<string, Object> s_Assets = new Dictionary<string, Object>();
        static readonly List<AsyncOperation> s_SceneOps = new List<AsyncOperation>();
        internal static string s_ActiveScene = "";
        static string s_ResourcesRoot;

        /// <summary>Exceptions thrown by scripts (Unity logs and goes on; so does the stand-in, keeping them here too).</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        public static string ResourcesRoot
        {
            get
            {
                if (s_ResourcesRoot != null) return s_ResourcesRoot;
                for (var d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
                    if (Directory.Exists(Path.Combine(d.FullName, "Resources")) && d.GetFiles("*.sln").Length > 0)
                        return s_ResourcesRoot = Path.Combine(d.FullName, "Resources");
                return s_ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");
            }
        }

        public static void RegisterScene(string name, Action build) => s_Scenes[name] = build;
        public static void RegisterPrefab(string resourcesPath, GameObject prefab) => s_Prefabs[resourcesPath] = prefab;
        /// <summary>An asset GameObject outside the scene: no lifecycle for it or anything parented under it; Instantiate gives live copies.</summary>
        public static GameObject NewPrefab(string name) { var go = new GameObject(name); go.m_IsPrefabAsset = true; return go; }

        public static void Reset()
        {
            foreach (var go in s_Objects.ToArray()) if (go.transform.m_Parent == null) DestroyNow(go);
            s_Objects.Clear(); s_Behaviours.Clear(); s_Coroutines.Clear(); s_DestroyQueue.Clear();
            s_Scenes.Clear(); s_Prefabs.Clear(); s_Assets.Clear(); s_SceneOps.Clear(); Exceptions.Clear();
            s_ActiveScene = ""; s_PendingScene = null;
            s_Time = s_FixedAcc = 0; s_DeltaTime = 0; s_Frame = 0; s_InFixed = false;
            Random.Reset();
            Input.ResetForEngine();
        }

        public static void RunFor(float seconds, float dt = 1f / 60f)
        {
            double end = s_Time + seconds - 1e-6;
            while (s_Time < end) Step(dt);
        }

        public static void Step(float dt = 1f / 60f)
        {
            s_Frame++;
            s_DeltaTime = dt;
            s_Time += s_DeltaTime;
            RunStarts();
            s_FixedAcc += s_DeltaTime;
            // Fixed steps are not capped here. A single Step(1f) runs FixedUpdate 50 times,
            // whereas Unity limits how many fixed steps one frame catches up by
            // Time.maximumDeltaTime.
            while (s_FixedAcc >= Time.fixedDeltaTime - 1e-6)
            {
                s_FixedAcc -= Time.fixedDeltaTime;
                s_InFixed = true;
                CallAll("FixedUpdate");
                Resume(co => co.m_Wait is WaitForFixedUpdate);
                s_InFixed = false;
                RunStarts();
            }
            RunStarts();
            s_UpdateStamp++;
            CallAll("Update");
            Resume(ReadyAfterUpdate);
            RunInvokes();
            CallAll("LateUpdate");
            // This stub calls OnGUI once per frame, while Unity calls it several times per frame,
            // once for each GUI event such as Layout and Repaint.
            CallAll("OnGUI");
            while (s_DestroyQueue.Count > 0) { var o = s_DestroyQueue[0]; s_DestroyQueue.RemoveAt(0); DestroyNow(o); }
            RunScenes();
        }

        // ---- registry and lifecycle ----
        internal static void Register(GameObject go) => s_Objects.Add(go);
        internal static void Register(MonoBehaviour mb) => s_Behaviours.Add(mb);
        internal static IEnumerable<GameObject> LiveObjects() => s_Objects.Where(g => g.IsLive).ToArray();
        internal static IEnumerable<Object> FindObjects(Type type)
        {
            var live = LiveObjects().Where(g => g.activeInHierarchy);
            if (type == typeof(GameObject) || type == typeof(Object)) return live;
            return live.SelectMany(g => g.m_Components).Where(type.IsInstanceOfType).ToArray();
        }

        // brings Awake/OnEnable/OnDisable in line with the object's state (and its children's if recursive)
        internal static void Refresh(GameObject go, bool recursive)
        {
            if (s_Suspend > 0 || go.m_Destroyed) return;
            bool active = go.IsLive && go.activeInHierarchy; // objects moved under a prefab asset count as inactive
            foreach (var c in go.m_Components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.m_Destroyed) continue;
                if (active && !mb.m_Awoken) { mb.m_Awoken = true; Call(mb, "Awake"); }
                if (mb.m_Destroyed || go.m_Destroyed) continue;
                active = go.IsLive && go.activeInHierarchy;
                bool on = active && mb.m_Enabled;
                if (on && !mb.m_EnableCalled) { mb.m_EnableCalled = true; Call(mb, "OnEnable"); }
                else if (!on && mb.m_EnableCalled) { mb.m_EnableCalled = false; Call(mb, "OnDisable"); }
                if (!active) foreach (var co in mb.m_Coroutines.ToArray()) Stop(co);
            }
            // Play On Awake (Unity's default): a source with a clip starts as its object first wakes
            if (go.IsLive && go.activeInHierarchy && go.GetComponent<AudioSource>() is AudioSource source && !source.m_Awoken)
            { source.m_Awoken = true; if (source.clip != null) source.Play(); }
            if (recursive) foreach (Transform child in go.transform.m_Children.ToArray()) Refresh(child.gameObject, true);
        }

        static void RunStarts()
        {
            for (int pass = 0; pass < 16; pass++)
            {
                var pending = s_Behaviours.Where(b => !b.m_Started && b.m_EnableCalled && !b.m_Destroyed).ToArray();
                if (pending.Length == 0) return;
                foreach (var mb in pending)
                {
                    if (mb.m_Started || !mb.m_EnableCalled || mb.m_Destroyed) continue;
                    mb.m_Started = true;
                    if (Call(mb, "Start") is IEnumerator e) StartCoroutine(mb, e);
                }
            }
        }

        static void CallAll(string method)
        {
            foreach (var mb in s_Behaviours.ToArray())
                if (mb.m_Started && mb.m_EnableCalled && !mb.m_Destroyed && Method(mb.GetType(), method) != null) Call(mb, method);
        }

        static void RunInvokes()
        {
            foreach (var mb in s_Behaviours.ToArray())
            {
                if (mb.m_Destroyed || mb.m_Invokes.Count == 0) continue;
                foreach (var inv in mb.m_Invokes.ToArray())
                {
                    if (inv.at > s_Time + 1e-6 || !mb.m_Invokes.Contains(inv)) continue;
                    if (inv.rate > 0) inv.at += inv.rate; else mb.m_Invokes.Remove(inv);
                    if (Method(mb.GetType(), inv.name) == null) Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + inv.name + " couldn't be called.");
                    else Call(mb, inv.name);
                    if (mb.m_Destroyed) break;
                }
            }
        }

        static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static MethodInfo Method(Type type, string name)
        {
            if (s_Methods.TryGetValue((type, name), out var m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(Flags).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == 0);
            return s_Methods[(type, name)] = m;
        }
        // a method callable with `value` (or with no argument), as SendMessage picks it
        internal static MethodInfo FindMethod(Type type, string name, object value)
        {
            for (Type t = type; t != null; t = t.BaseType)
                foreach (var m in t.GetMethods(Flags))
                {
                    if (m.Name != name) continue;
                    var ps = m.GetParameters();
                    if (ps.Length == 0) return m;
                    if (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))) return m;
                }
            return null;
        }

        static object Call(MonoBehaviour mb, string method)
        {
            var m = Method(mb.GetType(), method);
            if (m == null) return null;
            return Invoke(m, mb, null);
        }
        internal static bool CallMessage(MonoBehaviour mb, string method, object value)
        {
            var m = FindMethod(mb.GetType(), method, value);
            if (m == null) return false;
            // a message that is a coroutine (OnMouseDown, OnTriggerEnter2D ...) is started as one, as Unity does
            if (Invoke(m, mb, m.GetParameters().Length == 0 ? null : new[] { value }) is IEnumerator routine) StartCoroutine(mb, routine);
            return true;
        }
        static object Invoke(MethodInfo m, object target, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Fail(e.InnerException); return null; }
        }
        static void Fail(Exception e) { Exceptions.Add(e); Console.WriteLine("Exception: " + e); }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) { Debug.LogError("Coroutine couldn't be started because the routine is null"); return null; }
            if (owner.m_GameObject == null || !owner.m_GameObject.activeInHierarchy || !owner.m_GameObject.IsLive)
            { Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!"); return null; }
            var co = new Coroutine { m_Owner = owner, m_Routine = routine };
            owner.m_Coroutines.Add(co);
            s_Coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            while (true)
            {
                bool more;
                try { more = co.m_Routine.MoveNext(); }
                catch (Exception e) { Fail(e); more = false; }
                if (co.m_Done) return;
                if (!more) { Finish(co); return; }
                object y = co.m_Routine.Current;
                co.m_Wait = y;
                co.m_Stamp = s_UpdateStamp;
                if (y is WaitForSeconds w) co.m_ResumeAt = s_Time + w.m_Seconds;
                else if (y is IEnumerator e)
                {
                    var child = StartCoroutine(co.m_Owner, e);
                    if (child != null) child.m_Nested = true;
                    co.m_Wait = child;
                    if (child != null && !child.m_Done) return;
                    continue;
                }
                return;
            }
        }

        static void Finish(Coroutine co)
        {
            co.m_Done = true;
            co.m_Owner.m_Coroutines.Remove(co);
            s_Coroutines.Remove(co);
            foreach (var waiting in s_Coroutines.Where(c => c.m_Wait == co).ToArray()) if (!waiting.m_Done) Advance(waiting);
        }

        internal static void Stop(Coroutine co)
        {
            if (co.m_Done) return;
            co.m_Done = true;
            co.m_Owner.m_Coroutines.Remove(co);
            s_Coroutines.Remove(co);
            if (co.m_Wait is Coroutine child && child.m_Nested) Stop(child);
        }

        static bool ReadyAfterUpdate(Coroutine co)
        {
            if (co.m_Stamp >= s_UpdateStamp) return false; // yielded during this frame's Update or later
            switch (co.m_Wait)
            {
                case WaitForFixedUpdate _: return false;
                case WaitForSeconds _: return s_Time >= co.m_ResumeAt - 1e-6;
                case Coroutine c: return c.m_Done;
                default: return true;
            }
        }

        static void Resume(Func<Coroutine, bool> ready)
        {
            foreach (var co in s_Coroutines.ToArray())
            {
                if (co.m_Done) continue;
                if (co.m_Owner.m_Destroyed) { Stop(co); continue; }
                if (ready(co)) Advance(co);
            }
        }

        // ---- destroy ----
        internal static void QueueDestroy(Object obj) => s_DestroyQueue.Add(obj);

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            if (obj is GameObject go)
            {
                var all = go.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).ToArray();
                var mbs = all.SelectMany(g => g.m_Components.OfType<MonoBehaviour>()).ToArray();
                foreach (var mb in mbs) if (mb.m_EnableCalled) { mb.m_EnableCalled = false; Call(mb, "OnDisable"); }
                foreach (var mb in mbs) if (mb.m_Awoken && !mb.m_Destroyed) Call(mb, "OnDestroy");
                go.transform.m_Parent?.m_Children.Remove(go.transform);
                go.transform.m_Parent = null;
                foreach (var g in all)
                {
                    foreach (var c in g.m_Components) Gone(c);
                    g.m_Destroyed = true;
                    s_Objects.Remove(g);
                }
            }
            else if (obj is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    if (mb.m_EnableCalled) { mb.m_EnableCalled = false; Call(mb, "OnDisable"); }
                    if (mb.m_Awoken) Call(mb, "OnDestroy");
                }
                c.m_GameObject?.m_Components.Remove(c);
                Gone(c);
            }
            else obj.m_Destroyed = true;
        }

        static void Gone(Component c)
        {
            c.m_Destroyed = true;
            if (c is MonoBehaviour mb)
            {
                foreach (var co in mb.m_Coroutines.ToArray()) Stop(co);
                mb.m_Invokes.Clear();
                s_Behaviours.Remove(mb);
            }
        }

        // ---- scenes ----
        static string s_PendingScene;
        internal static void LoadScene(string name) => s_PendingScene = name;
        internal static AsyncOperation LoadSceneAsync(string name)
        {
            var op = new AsyncOperation { m_Scene = name, m_Frame = s_Frame };
            s_SceneOps.Add(op);
            return op;
        }
        static void RunScenes()
        {
            foreach (var op in s_SceneOps.ToArray())
            {
                if (op.m_Frame >= s_Frame) continue;
                // progress stops at 0.9 in this stub and the operation never reports completion,
                // whereas Unity's progress reaches 1 once the scene is active. The first Step
                // after the request marks the operation ready, and the switch happens at the end
                // of the next Step if allowSceneActivation is true.
                if (!op.m_Ready) { op.m_Ready = true; op.progress = 0.9f; op.m_Frame = s_Frame; }
                else if (op.allowSceneActivation) { s_SceneOps.Remove(op); SwitchScene(op.m_Scene); }
            }
            if (s_PendingScene != null) { string n = s_PendingScene; s_PendingScene = null; SwitchScene(n); }
        }
        static void SwitchScene(string name)
        {
            if (!s_Scenes.TryGetValue(name, out var build))
            { Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings"); return; }
            foreach (var go in LiveObjects().ToArray())
                if (go.transform.m_Parent == null && !go.m_DontDestroyOnLoad) DestroyNow(go);
            s_DestroyQueue.RemoveAll(o => o.m_Destroyed);
            s_ActiveScene = name;
            build();
        }

        // ---- Instantiate ----
        internal static Object Clone(Object original, Transform parent, bool worldStays, (Vector3 pos, Quaternion rot)? placed)
        {
            if ((object)original == null || original.m_Destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcRoot = original as GameObject ?? (original as Component)?.gameObject;
            if (srcRoot == null)
            {
                // A non-GameObject asset, such as a ScriptableObject, is copied shallowly here, so
                // its arrays, lists and other references stay shared with the original. Unity's
                // Instantiate copies its serialized fields into the new object instead.
                var copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
                copy.m_InstanceID = Object.NewId();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            s_Suspend++;
            GameObject root;
            try
            {
                root = CloneTree(srcRoot, null, map);
                foreach (var pair in map.ToArray())
                    if (pair.Key is Component src && !(src is Transform)) CopyFields(src, pair.Value, map, 0);
                root.name = srcRoot.name + "(Clone)";
                Transform t = root.transform, st = srcRoot.transform;
                if (placed != null)
                {
                    t.SetParent(parent, false);
                    t.position = placed.Value.pos; t.rotation = placed.Value.rot;
                }
                else if (parent == null || worldStays)
                {
                    t.m_LocalPosition = st.position; t.m_LocalRotation = st.rotation;
                    t.SetParent(parent, true);
                }
                else t.SetParent(parent, false);
            }
            finally { s_Suspend--; }
            Refresh(root, true);
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            go.tag = src.tag; go.layer = src.layer; go.m_ActiveSelf = src.m_ActiveSelf;
            map[src] = go;
            Transform st = src.transform, t = go.transform;
            map[st] = t;
            t.m_LocalPosition = st.m_LocalPosition; t.m_LocalRotation = st.m_LocalRotation; t.m_LocalScale = st.m_LocalScale;
            if (st is RectTransform sr && t is RectTransform r) { r.anchorMin = sr.anchorMin; r.anchorMax = sr.anchorMax; r.pivot = sr.pivot; r.sizeDelta = sr.sizeDelta; }
            if (parent != null) { t.m_Parent = parent; parent.m_Children.Add(t); }
            foreach (var c in src.m_Components)
            {
                if (c is Transform) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.m_GameObject = go;
                go.m_Components.Add(nc);
                if (c is Behaviour b) ((Behaviour)nc).m_Enabled = b.m_Enabled;
                if (nc is MonoBehaviour mb) Register(mb);
                map[c] = nc;
            }
            foreach (Transform child in st.m_Children) CloneTree(child.gameObject, t, map);
            return go;
        }

        static bool IsEngineBase(Type t) => t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(object);

        // serialized-style copy: values, strings, Object references (remapped into the clone), arrays, List<T> and
        // [Serializable] classes are copied; a UnityEvent keeps its persistent calls (remapped) and drops its runtime
        // listeners; other references (dictionaries, delegates) stay as constructed.
        static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
        {
            for (Type t = src.GetType(); !IsEngineBase(t); t = t.BaseType)
                foreach (var f in t.GetFields(Flags))
                {
                    if (f.IsLiteral) continue;
                    if (TryCopy(f.GetValue(src), f.FieldType, map, depth, out object v)) f.SetValue(dst, v);
                }
        }

        // an Object inside the copied tree is its copy; one outside it stays as it is
        static Object Remapped(Object o, Dictionary<object, object> map) => (object)o != null && map.TryGetValue(o, out var m) ? (Object)m : o;

        static bool TryCopy(object v, Type declared, Dictionary<object, object> map, int depth, out object result)
        {
            result = v;
            // A null field stays null in the copy, except for a UnityEvent field, which keeps the
            // clone's own freshly constructed event. Unity's serializer does not leave a
            // [Serializable] class field null; it gives the clone a new instance.
            if (v == null) return !typeof(UnityEventBase).IsAssignableFrom(declared);
            Type vt = v.GetType();
            if (v is Object o) { result = Remapped(o, map); return true; }
            if (vt.IsValueType || v is string) return true;
            if (v is UnityEventBase ev)
            {
                var ne = (UnityEventBase)Activator.CreateInstance(vt, true);
                foreach (var (target, method, argument) in ev.m_PersistentCalls)
                    ne.AddPersistentListener(Remapped(target, map), method, Remapped(argument, map));
                result = ne; return true;
            }
            if (v is Delegate || depth > 8) return false;
            if (v is Array arr)
            {
                var na = Array.CreateInstance(vt.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) if (TryCopy(arr.GetValue(i), vt.GetElementType(), map, depth + 1, out var e)) na.SetValue(e, i);
                result = na; return true;
            }
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)v; var nl = (IList)Activator.CreateInstance(vt);
                Type et = vt.GetGenericArguments()[0];
                foreach (var item in list) nl.Add(TryCopy(item, et, map, depth + 1, out var e) ? e : null);
                result = nl; return true;
            }
            if (vt.IsDefined(typeof(SerializableAttribute), false) && !(v is IEnumerable))
            {
                var nv = vt.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(vt, true) : RuntimeHelpers.GetUninitializedObject(vt);
                CopyFields(v, nv, map, depth + 1);
                result = nv; return true;
            }
            return false;
        }
    }
}
