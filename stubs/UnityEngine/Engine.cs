// Stand-in for the Unity player loop. The host (example/, tests/) drives it: it registers a
// builder per scene, loads scenes and runs frames on simulated time. Each frame: Start, physics,
// Update, Invoke, coroutines, LateUpdate, end of frame, destroys, then a pending scene load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal class SceneSlot
        {
            public string name;
            public int handle;
        }

        class InvokeEntry
        {
            public MonoBehaviour owner;
            public string method;
            public float time;
            public float repeat;
        }

        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly HashSet<GameObject> s_Registered = new HashSet<GameObject>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> s_DestroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly List<MonoBehaviour> s_StartQueue = new List<MonoBehaviour>();
        static readonly Dictionary<string, Action> s_Builders = new Dictionary<string, Action>();
        static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
        static int s_Building;
        static int s_AssetDepth;
        static int s_SceneCount;
        static string s_PendingScene;
        static AsyncOperation s_PendingOperation;

        internal static readonly SceneSlot DontDestroyScene = new SceneSlot { name = "DontDestroyOnLoad", handle = -1 };
        internal static SceneSlot ActiveSceneSlot = new SceneSlot { name = "", handle = 0 };
        internal static bool BuildingAsset { get { return s_AssetDepth > 0; } }

        /// <summary> Seconds that one frame advances simulated time. </summary>
        public static float FrameSeconds = 1f / 30f;
        /// <summary> Exceptions thrown by game code during messages and coroutines (they are also logged). </summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        /// <summary> Registers the builder that creates a scene's objects, as the scene file would. </summary>
        public static void RegisterScene(string name, Action build) { s_Builders[name] = build; }
        public static bool HasScene(string name) { return s_Builders.ContainsKey(name); }

        /// <summary> Objects made inside build are assets (prefabs): outside every scene, without lifecycle. </summary>
        public static T Asset<T>(Func<T> build)
        {
            s_AssetDepth++;
            try { return build(); }
            finally { s_AssetDepth--; }
        }

        /// <summary> Runs frames until the given simulated seconds have passed. </summary>
        public static void Tick(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameSeconds));
            for (int i = 0; i < frames; i++) { Frame(); }
        }

        public static void Frame()
        {
            // Destroys asked between frames (by the host's calls) complete first, as at the end of the frame that asked.
            RunDestroys();
            Time.Advance(FrameSeconds);
            RunStarts();
            Physics2D.Step();
            Input.FrameMessages();
            ForEachLive("Update");
            RunInvokes();
            RunCoroutines(false);
            ForEachLive("LateUpdate");
            RunCoroutines(true);
            RunDestroys();
            Input.EndFrame();
            if (s_PendingScene != null)
            {
                var name = s_PendingScene;
                var op = s_PendingOperation;
                s_PendingScene = null;
                LoadNow(name);
                op.Finish();
            }
        }

        /// <summary> Sends OnApplicationQuit to every live component, as quitting the player does. </summary>
        public static void Quit()
        {
            foreach (var c in LiveComponents()) { Invoke(c, "OnApplicationQuit"); }
        }

        /// <summary> Destroys every object, the kept ones too, and forgets pending work (for tests). </summary>
        public static void Reset()
        {
            foreach (var go in s_Objects.Where(g => g.transform.parent == null).ToList()) { DestroyNow(go); }
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_DestroyQueue.Clear();
            s_StartQueue.Clear();
            s_PendingScene = null;
            Exceptions.Clear();
            SceneManager.ClearLoaded();
            Texture.s_Made.Clear();
            Time.timeScale = 1f;
        }

        internal static AsyncOperation RequestScene(string name)
        {
            s_PendingScene = name;
            s_PendingOperation = new AsyncOperation();
            return s_PendingOperation;
        }

        static void LoadNow(string name)
        {
            Action build;
            if (!s_Builders.TryGetValue(name, out build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (var go in s_Objects.Where(g => g.transform.parent == null && g.m_Scene != DontDestroyScene).ToList())
            {
                DestroyNow(go);
            }
            ActiveSceneSlot = new SceneSlot { name = name, handle = ++s_SceneCount };
            s_Building++;
            try { build(); }
            catch (Exception e) { Report(e); }
            finally { s_Building--; }
            foreach (var go in s_Objects.Where(g => g.transform.parent == null && g.m_Scene == ActiveSceneSlot).ToList())
            {
                Refresh(go);
            }
            Time.timeSinceLevelLoad = 0f;
            Debug.Log("[scene] " + name + " loaded");
            SceneManager.RaiseLoaded(new Scene(ActiveSceneSlot), LoadSceneMode.Single);
        }

        internal static Scene SceneOf(GameObject go) { return new Scene((SceneSlot)go.transform.root.gameObject.m_Scene); }

        internal static void Register(GameObject go)
        {
            if (go.m_IsAsset || !s_Registered.Add(go)) { return; }
            s_Objects.Add(go);
            foreach (var child in go.transform.m_Children) { Register(child.gameObject); }
        }

        /// <summary> Every live GameObject of the loaded scenes, in creation order. </summary>
        public static IEnumerable<GameObject> LiveObjects() { return s_Objects.Where(g => !g.m_Destroyed).ToList(); }
        static IEnumerable<Component> LiveComponents()
        {
            return LiveObjects().SelectMany(g => g.m_Components.ToList()).Where(c => !c.m_Destroyed);
        }

        internal static bool NeedsRectTransform(Type type)
        {
            return type.Namespace == "UnityEngine.UI" || type.Namespace == "TMPro";
        }

        /// <summary> Brings a tree's components in line with their active state: Awake, OnEnable, OnDisable. </summary>
        internal static void Refresh(GameObject go)
        {
            if (s_Building > 0 || go.m_IsAsset || !s_Registered.Contains(go.transform.root.gameObject)) { return; }
            if (!s_Registered.Contains(go)) { Register(go); }
            foreach (var c in go.m_Components.ToList()) { RefreshComponent(c); }
            foreach (var child in go.transform.m_Children.ToList()) { Refresh(child.gameObject); }
        }

        static void RefreshComponent(Component c)
        {
            if (c.m_Destroyed || c.gameObject == null) { return; }
            var mb = c as MonoBehaviour;
            if (!c.gameObject.activeInHierarchy)
            {
                if (mb != null) { StopCoroutines(mb, co => true); }
                if (c.m_OnEnabled) { c.m_OnEnabled = false; Invoke(c, "OnDisable"); }
                return;
            }
            if (!c.m_Awoken)
            {
                c.m_Awoken = true;
                Invoke(c, "Awake");
            }
            var b = c as Behaviour;
            bool enabled = b == null || b.enabled;
            if (enabled && !c.m_OnEnabled && !c.m_Destroyed)
            {
                c.m_OnEnabled = true;
                Invoke(c, "OnEnable");
                if (mb != null && !mb.m_Started && !s_StartQueue.Contains(mb)) { s_StartQueue.Add(mb); }
            }
            else if (!enabled && c.m_OnEnabled)
            {
                c.m_OnEnabled = false;
                Invoke(c, "OnDisable");
            }
        }

        static void RunStarts()
        {
            while (s_StartQueue.Count > 0)
            {
                var batch = s_StartQueue.ToList();
                s_StartQueue.Clear();
                foreach (var mb in batch)
                {
                    if (mb.m_Destroyed || mb.m_Started || !mb.m_OnEnabled || mb.m_DestroyPending || mb.gameObject.m_DestroyPending) { continue; }
                    mb.m_Started = true;
                    var routine = Invoke(mb, "Start") as IEnumerator;
                    if (routine != null) { StartCoroutine(mb, routine); }
                }
            }
        }

        static void ForEachLive(string message)
        {
            foreach (var c in LiveComponents())
            {
                var mb = c as MonoBehaviour;
                if (mb == null || !mb.m_OnEnabled || !mb.m_Started || mb.m_Destroyed) { continue; }
                var m = Find(mb.GetType(), message);
                if (m == null || m.ReturnType != typeof(void)) { continue; }
                Call(mb, m, null);
            }
        }

        /// <summary> Sends a message to every behaviour of a GameObject that has a method of that name. </summary>
        internal static void Send(GameObject go, string message, object arg)
        {
            foreach (var c in go.m_Components.ToList())
            {
                var mb = c as MonoBehaviour;
                // Disabled behaviours are skipped here, but Unity's SendMessage still reaches
                // disabled MonoBehaviours and passes over only inactive GameObjects.
                if (mb == null || mb.m_Destroyed || !mb.m_OnEnabled) { continue; }
                var m = Find(mb.GetType(), message);
                if (m != null) { Call(mb, m, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            }
        }

        static MethodInfo Find(Type type, string name)
        {
            var key = type.FullName + "." + name;
            MethodInfo m;
            if (s_Methods.TryGetValue(key, out m)) { return m; }
            for (var t = type; t != null && m == null; t = t.BaseType)
            {
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            }
            s_Methods[key] = m;
            return m;
        }

        /// <summary> Calls a parameterless method by name, as Unity sends a message; returns its result. </summary>
        internal static object Invoke(object target, string name)
        {
            var m = Find(target.GetType(), name);
            return m == null || m.GetParameters().Length != 0 ? null : Call(target, m, null);
        }

        static object Call(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
            return null;
        }

        internal static void Report(Exception e)
        {
            Exceptions.Add(e);
            Debug.LogException(e);
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) { return null; }
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { m_Owner = owner, m_Root = routine, m_Method = routine.GetType().Name };
            co.m_Stack.Push(routine);
            s_Coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> match)
        {
            foreach (var co in s_Coroutines.Where(c => c.m_Owner == (object)owner && match(c)).ToList())
            {
                co.m_Done = true;
                s_Coroutines.Remove(co);
            }
        }

        static void Step(Coroutine co)
        {
            co.m_Wait = null;
            while (!co.m_Done)
            {
                if (co.m_Stack.Count == 0) { Finish(co); return; }
                var top = co.m_Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Report(e); Finish(co); return; }
                if (co.m_Done) { return; }
                if (!moved) { co.m_Stack.Pop(); continue; }
                var y = top.Current;
                var nested = y as IEnumerator;
                if (nested != null) { co.m_Stack.Push(nested); continue; }
                co.m_Wait = y;
                co.m_WaitFrame = Time.frameCount;
                var seconds = y as WaitForSeconds;
                if (seconds != null) { co.m_Until = Time.time + seconds.m_Seconds; }
                return;
            }
        }

        static void Finish(Coroutine co)
        {
            co.m_Done = true;
            s_Coroutines.Remove(co);
        }

        static bool Ready(Coroutine co, bool endOfFrame)
        {
            var w = co.m_Wait;
            if (w is WaitForEndOfFrame) { return endOfFrame; }
            if (endOfFrame || co.m_WaitFrame >= Time.frameCount) { return false; }
            if (w is WaitForSeconds) { return Time.time >= co.m_Until; }
            var other = w as Coroutine;
            if (other != null) { return other.m_Done; }
            var op = w as AsyncOperation;
            if (op != null) { return op.isDone; }
            return true;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var co in s_Coroutines.ToList())
            {
                if (co.m_Done || co.m_Owner.m_Destroyed) { Finish(co); continue; }
                if (Ready(co, endOfFrame)) { Step(co); }
            }
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat)
        {
            s_Invokes.Add(new InvokeEntry { owner = owner, method = method, time = Time.time + delay, repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            s_Invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
        }
        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return s_Invokes.Any(i => i.owner == (object)owner && i.method == method);
        }
        static void RunInvokes()
        {
            foreach (var entry in s_Invokes.Where(i => i.time <= Time.time).ToList())
            {
                if (entry.repeat > 0f) { entry.time += entry.repeat; }
                else { s_Invokes.Remove(entry); }
                if (!entry.owner.m_Destroyed) { Invoke(entry.owner, entry.method); }
            }
        }

        // ---- Destroy ----

        internal static void QueueDestroy(Object obj, float time)
        {
            s_DestroyQueue.Add(new KeyValuePair<Object, float>(obj, time));
        }

        static void RunDestroys()
        {
            foreach (var entry in s_DestroyQueue.Where(e => e.Value <= Time.time).ToList())
            {
                s_DestroyQueue.Remove(entry);
                if (!entry.Key.m_Destroyed) { DestroyNow(entry.Key); }
            }
        }

        internal static void DestroyNow(Object obj)
        {
            var go = obj as GameObject;
            var c = obj as Component;
            if (go != null)
            {
                foreach (var child in go.transform.m_Children.ToList()) { DestroyNow(child.gameObject); }
                foreach (var comp in go.m_Components.ToList()) { DestroyComponent(comp); }
                go.transform.SetParentRaw(null);
                go.m_Destroyed = true;
                s_Objects.Remove(go);
                s_Registered.Remove(go);
            }
            else if (c is Transform)
            {
                // Destroying a Transform destroys its whole GameObject here, whereas Unity refuses
                // and logs an error that the Transform component can't be destroyed.
                DestroyNow(c.gameObject);
            }
            else if (c != null)
            {
                DestroyComponent(c);
                c.gameObject.m_Components.Remove(c);
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        static void DestroyComponent(Component c)
        {
            if (c.m_Destroyed) { return; }
            var mb = c as MonoBehaviour;
            if (c.m_OnEnabled) { c.m_OnEnabled = false; Invoke(c, "OnDisable"); }
            if (mb != null)
            {
                StopCoroutines(mb, co => true);
                CancelInvoke(mb, null);
            }
            if (c.m_Awoken) { Invoke(c, "OnDestroy"); }
            c.m_Destroyed = true;
        }
    }

    /// <summary>
    /// Every value here is simulated and grows only as Advance adds FrameSeconds each frame.
    /// Unity's Time also has members such as fixedTime, smoothDeltaTime and maximumDeltaTime, which
    /// this class lacks.
    /// </summary>
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// Unity reads realtimeSinceStartup from the clock, so it changes even within a frame. Here
        /// it moves only by FrameSeconds per frame that runs, so WaitForSecondsRealtime also waits
        /// on simulated frames.
        /// </summary>
        public static float realtimeSinceStartup { get; private set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; private set; }
        /// <summary>
        /// Any value is accepted here, negative ones included, while Unity rejects a timeScale
        /// outside 0 to 100 with an error.
        /// </summary>
        public static float timeScale { get; set; } = 1f;

        internal static void Advance(float seconds)
        {
            frameCount++;
            unscaledDeltaTime = seconds;
            // Here deltaTime is always FrameSeconds times timeScale, whereas Unity measures the
            // real frame and caps it by maximumDeltaTime. With the default FrameSeconds of 1/30
            // and a timeScale of 0.5, deltaTime is about 0.0167 and time grows by that much each
            // frame.
            deltaTime = seconds * timeScale;
            time += deltaTime;
            unscaledTime += seconds;
            realtimeSinceStartup += seconds;
            timeSinceLevelLoad += deltaTime;
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Root;
        internal string m_Method;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal object m_Wait;
        internal float m_Until;
        internal int m_WaitFrame;
        internal bool m_Done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float m_Until = -1f;
        public float waitTime { get; set; }
        public WaitForSecondsRealtime(float time) { waitTime = time; }
        public override bool keepWaiting
        {
            get
            {
                if (m_Until < 0f) { m_Until = Time.realtimeSinceStartup + waitTime; }
                if (Time.realtimeSinceStartup < m_Until) { return true; }
                m_Until = -1f;
                return false;
            }
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting { get { return !m_Predicate(); } }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting { get { return m_Predicate(); } }
    }

    /// <summary>
    /// Unity's AsyncOperation also has the completed event and priority, and this one has neither.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; private set; }
        /// <summary>
        /// Here progress is a fixed 0.9 until Finish and then 1, while Unity's climbs from 0 as the
        /// scene loads.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0.9f; } }
        /// <summary>
        /// This is only stored, since Frame loads the pending scene and finishes the operation
        /// without reading it. In Unity, false holds the load at 0.9 until the flag is set back to
        /// true.
        /// </summary>
        public bool allowSceneActivation { get; set; } = true;
        internal void Finish() { isDone = true; }
    }
}
