// Stand-in for the Unity engine: the frame loop. The engine itself drives a game; here a program or
// a test does, on its own thread, through this class:
//
//   EngineLoop.Start(typeof(SomeGameClass).Assembly);  // once: calls the [RuntimeInitializeOnLoadMethod]s
//   var go = new GameObject("x"); go.AddComponent<MyBehaviour>();   // Awake and OnEnable run at once
//   EngineLoop.RunFrame();                       // one frame
//   EngineLoop.RunFrames(10);                    // ten frames
//   bool ok = EngineLoop.RunUntil(() => done, maxFrames: 600);   // false if it ran out of frames
//   EngineLoop.Reset();                          // between tests: destroys every object but UniRx's dispatcher (OnDisable,
//                                                // OnDestroy), stops every coroutine but the dispatcher's own
//                                                // loops and UniRx's timers (their waits go on), drops invokes,
//                                                // sets Time back to 0 and leaves one empty scene, then raises
//                                                // Resetting
//
// Each frame advances Time by FrameTime (1/60 s unless set; Time.timeScale scales game time), then:
// Start for behaviours enabled since the last frame, FixedUpdate, coroutines waiting for
// WaitForFixedUpdate, Update, coroutines (yield null, WaitForSeconds, a Coroutine, an
// AsyncOperation, nested IEnumerators), Invoke/InvokeRepeating, LateUpdate, coroutines waiting for
// WaitForEndOfFrame, then the objects given to Destroy. With Paced set, a frame lasts at least
// FrameTime of wall-clock time; so does every frame while a web request is under way, while work that
// a frame handed to another thread (Task.Run, the thread pool) runs, or while work waits for a thread
// of the pool, so that game time measured against the network (timeouts) or against the game's
// background work passes at its real pace.
// Exceptions thrown by scripts are logged (Debug.LogException), as the engine does, and the frame
// goes on; so are those of the load-time initializers, and the next one runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public static float FrameTime { get; set; } = 1f / 60f;
        public static bool Paced { get; set; }

        // Settings of the stand-in: where Application keeps its files (persistentDataPath,
        // temporaryCachePath), where Resources.Load finds text files, the platform, the app version.
        public static string DataFolder { get; set; } = Environment.GetEnvironmentVariable("UNITY_DATA_FOLDER")
            ?? System.IO.Path.Combine(System.IO.Path.GetTempPath(), "unity-stand-in");
        public static string ResourcesFolder { get; set; } = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
        public static RuntimePlatform Platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static string Version { get; set; } = "1.0.0";

        // Set by Application.Quit.
        public static bool QuitRequested { get; internal set; }

        // Raised at the end of Reset, for the stand-ins that keep state of their own.
        public static event Action Resetting;

        internal static readonly List<GameObject> gameObjects = new List<GameObject>();
        static readonly List<Behaviour> behaviours = new List<Behaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
        static readonly List<KeyValuePair<Func<bool>, Action>> watches = new List<KeyValuePair<Func<bool>, Action>>();
        static bool inEndOfFrame;

        // Work that a frame hands to another thread carries the frame's execution context, and with it
        // this value; workersRunning counts the threads other than the frames' own running in it now.
        static readonly object fromFrame = new object();
        static readonly AsyncLocal<object> frameContext = new AsyncLocal<object>(FrameContextMoved);
        static int workersRunning;
        static Thread frameThread;

        sealed class InvokeEntry
        {
            public MonoBehaviour owner;
            public string methodName;
            public float time;
            public float repeatRate;
        }

        public static void Start(params Assembly[] assemblies)
        {
            RunInitializers(assemblies, RuntimeInitializeLoadType.BeforeSceneLoad);
            RunInitializers(assemblies, RuntimeInitializeLoadType.AfterSceneLoad);
        }

        static void RunInitializers(Assembly[] assemblies, RuntimeInitializeLoadType loadType)
        {
            foreach (var assembly in assemblies)
                foreach (var type in assembly.GetTypes())
                    foreach (var m in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var attribute = m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>();
                        if (attribute == null || attribute.loadType != loadType || m.GetParameters().Length != 0) continue;
                        try { m.Invoke(null, BindingFlags.DoNotWrapExceptions, null, null, null); }
                        catch (Exception e) { Debug.LogException(e); }
                    }
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++) RunFrame();
        }

        public static bool RunUntil(Func<bool> condition, int maxFrames = 36000)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition()) return true;
                RunFrame();
            }
            return condition();
        }

        public static void RunFrame()
        {
            var clock = Stopwatch.StartNew();
            frameThread = Thread.CurrentThread;
            var outside = frameContext.Value;
            frameContext.Value = fromFrame;
            Time.Advance(FrameTime);
            SceneManager.RunLoads();
            foreach (var watch in watches.ToArray())
                if (watch.Key())
                {
                    watches.Remove(watch);
                    watch.Value();
                }

            foreach (var b in behaviours.ToArray())
                if (b.onEnabled && !b.started && !b.destroyed)
                {
                    b.started = true;
                    Messages.Send(b, "Start");
                }
            CallAll("FixedUpdate");
            Resume(c => c.wait is WaitForFixedUpdate && c.waitFrame < Time.frameCount);
            CallAll("Update");
            Resume(Ready);
            RunInvokes();
            CallAll("LateUpdate");
            inEndOfFrame = true;
            Resume(c => c.wait is WaitForEndOfFrame && !(c.waitFrame == Time.frameCount && c.waitInEndOfFrame));
            inEndOfFrame = false;
            foreach (var pending in pendingDestroys.ToArray())
                if (pending.Value <= Time.time)
                {
                    pendingDestroys.Remove(pending);
                    DestroyNow(pending.Key);
                }

            frameContext.Value = outside;

            if (Paced || Networking.HttpExchange.AnyInFlight || Volatile.Read(ref workersRunning) > 0 || ThreadPool.PendingWorkItemCount > 0)
            {
                int rest = (int)(FrameTime * 1000f - clock.ElapsedMilliseconds);
                if (rest > 0) Thread.Sleep(rest);
            }
        }

        static void FrameContextMoved(AsyncLocalValueChangedArgs<object> change)
        {
            if (!change.ThreadContextChanged || Thread.CurrentThread == frameThread) return;
            if (change.CurrentValue == fromFrame) Interlocked.Increment(ref workersRunning);
            else if (change.PreviousValue == fromFrame) Interlocked.Decrement(ref workersRunning);
        }

        public static void Reset()
        {
            // UniRx's dispatcher stays, as the engine never destroys it, and so do its own loops (the
            // coroutines of its own methods, running its micro-coroutines) and the main thread
            // scheduler's timers: the game's static services subscribe to its frame streams once for
            // the life of the program, and wait on its timers (the buttons' shared lock), which run on
            // through a scene load and end themselves once disposed. The game's enumerators that it
            // runs (Observable.FromCoroutine, StartAsCoroutine) were the scene's work and stop with it.
            var kept = gameObjects.Where(go => !go.destroyed && go.GetComponents<Component>().Any(c => c.GetType().FullName == "UniRx.MainThreadDispatcher")).ToList();
            // Objects made by an OnDestroy while the others go (a singleton's holder reached again)
            // are destroyed too, as quitting destroys them, rather than left alive off the list.
            for (int pass = 0; pass < 8; pass++)
            {
                var roots = gameObjects.Where(go => !go.destroyed && go.transform.parent == null && !kept.Contains(go)).ToArray();
                if (roots.Length == 0) break;
                foreach (var go in roots)
                    if (!go.destroyed) DestroyNow(go);
            }
            gameObjects.RemoveAll(go => !kept.Contains(go));
            behaviours.RemoveAll(b => !kept.Contains(b.gameObject));
            coroutines.RemoveAll(c => c.owner == null || !kept.Contains(c.owner.gameObject));
            foreach (var c in coroutines.ToArray())
                if (!LoopOrTimer(c)) Finish(c);
            // The kept loops' and timers' waits go on from the new clock.
            foreach (var c in coroutines) { c.waitFrame -= Time.frameCount; c.resumeAt -= Time.time; }
            invokes.Clear();
            pendingDestroys.Clear();
            watches.Clear();
            Time.Reset();
            SceneManager.Reset();
            QuitRequested = false;
            Resetting?.Invoke();
        }

        static bool LoopOrTimer(Coroutine c)
        {
            var declaring = c.routine.GetType().DeclaringType;
            return declaring == c.owner.GetType() || declaring?.DeclaringType?.FullName == "UniRx.Scheduler";
        }

        // A message to every behaviour that is enabled (OnApplicationQuit, OnApplicationPause...).
        public static void SendToAll(string message, object value = null)
        {
            foreach (var b in behaviours.ToArray())
                if (b.onEnabled && !b.destroyed && b is MonoBehaviour) Messages.Send(b, message, value);
        }

        static void CallAll(string message)
        {
            foreach (var b in behaviours.ToArray())
                if (b.onEnabled && b.started && !b.destroyed && (b is MonoBehaviour || b is Animation)) Messages.Send(b, message);
        }

        // Messages to the behaviours of one object that are awake and active.
        internal static void SendToActive(GameObject go, string message)
        {
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour b && b.onEnabled) Messages.Send(b, message);
        }

        // Runs then() at the start of the first frame at which done() holds (background work finishing).
        internal static void WhenDone(Func<bool> done, Action then)
        {
            watches.Add(new KeyValuePair<Func<bool>, Action>(done, then));
        }

        internal static void Register(Component c)
        {
            if (c is Behaviour b) behaviours.Add(b);
        }

        // Brings each behaviour of the object and its children in line with whether it is active.
        internal static void RefreshActivation(GameObject go)
        {
            if (go.destroyed) return;
            foreach (var c in go.components.ToArray())
                if (c is Behaviour b) RefreshBehaviour(b);
            foreach (Transform child in go.transform) RefreshActivation(child.gameObject);
        }

        internal static void RefreshBehaviour(Behaviour b)
        {
            if (b.destroyed || b.gameObject == null || b.gameObject.destroyed) return;
            bool active = b.gameObject.activeInHierarchy;
            if (active && !b.awoken)
            {
                b.awoken = true;
                Messages.Send(b, "Awake");
                if (b.destroyed) return;
                active = b.gameObject.activeInHierarchy;
            }
            bool wanted = active && b.enabled;
            if (wanted && !b.onEnabled)
            {
                b.onEnabled = true;
                Messages.Send(b, "OnEnable");
            }
            else if (!wanted && b.onEnabled)
            {
                b.onEnabled = false;
                Messages.Send(b, "OnDisable");
            }
            if (!active && b is MonoBehaviour mb) StopCoroutines(mb, c => true);
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                var tree = new List<GameObject>();
                Collect(go, tree);
                foreach (var g in tree) g.destroying = true;
                var all = tree.SelectMany(g => g.components.OfType<Behaviour>()).ToList();
                foreach (var b in all)
                    if (b.onEnabled) { b.onEnabled = false; Messages.Send(b, "OnDisable"); }
                foreach (var b in all)
                    if (b is MonoBehaviour mb) { StopCoroutines(mb, c => true); CancelInvoke(mb, null); }
                foreach (var b in all)
                    if (b.awoken) Messages.Send(b, "OnDestroy");
                go.transform.m_Parent?.children.Remove(go.transform);
                go.transform.m_Parent = null;
                foreach (var g in tree)
                {
                    g.destroyed = true;
                    foreach (var c in g.components) c.destroyed = true;
                    gameObjects.Remove(g);
                }
                behaviours.RemoveAll(b => b.destroyed);
            }
            else if (obj is Component component)
            {
                if (component is Transform) { Debug.LogError("Can't destroy Transform component of '" + component.name + "'."); return; }
                component.destroying = true;
                if (component is Behaviour b)
                {
                    if (b.onEnabled) { b.onEnabled = false; Messages.Send(b, "OnDisable"); }
                    if (b is MonoBehaviour mb) { StopCoroutines(mb, c => true); CancelInvoke(mb, null); }
                    if (b.awoken) Messages.Send(b, "OnDestroy");
                    behaviours.Remove(b);
                }
                component.gameObject?.RemoveComponent(component);
                component.destroyed = true;
            }
            else
            {
                obj.destroyed = true;
            }
        }

        static void Collect(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (var child in go.transform.children) Collect(child.gameObject, into);
        }

        // Coroutines.

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            var c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var c in coroutines.ToArray())
                if (c.owner == (object)owner && which(c)) Finish(c);
        }

        static void Finish(Coroutine c)
        {
            c.done = true;
            c.stack.Clear();
            coroutines.Remove(c);
        }

        static bool Ready(Coroutine c)
        {
            switch (c.wait)
            {
                case WaitForSeconds _: return Time.time >= c.resumeAt;
                case Coroutine other: return other.done;
                case AsyncOperation operation: return operation.isDone;
                case WaitForEndOfFrame _: return false;
                case WaitForFixedUpdate _: return false;
                default: return c.waitFrame < Time.frameCount;
            }
        }

        static void Resume(Func<Coroutine, bool> ready)
        {
            foreach (var c in coroutines.ToArray())
                if (!c.done && ready(c)) Step(c);
        }

        // Runs the coroutine up to its next yield, going into and out of nested enumerators.
        static void Step(Coroutine c)
        {
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e, c.owner);
                    Finish(c);
                    return;
                }
                if (c.done) return;
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) { Finish(c); return; }
                    continue;
                }
                object yielded = top.Current;
                if (yielded is IEnumerator nested)
                {
                    c.stack.Push(nested);
                    continue;
                }
                c.wait = yielded;
                c.waitFrame = Time.frameCount;
                c.waitInEndOfFrame = inEndOfFrame;
                if (yielded is WaitForSeconds seconds) c.resumeAt = Time.time + seconds.seconds;
                return;
            }
        }

        // Invoke and InvokeRepeating.

        internal static void AddInvoke(MonoBehaviour owner, string methodName, float time, float repeatRate)
        {
            invokes.Add(new InvokeEntry { owner = owner, methodName = methodName, time = Time.time + time, repeatRate = repeatRate });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string methodName)
        {
            invokes.RemoveAll(i => i.owner == (object)owner && (methodName == null || i.methodName == methodName));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string methodName)
        {
            return invokes.Any(i => i.owner == (object)owner && (methodName == null || i.methodName == methodName));
        }

        static void RunInvokes()
        {
            foreach (var entry in invokes.ToArray())
            {
                if (entry.owner.destroyed) { invokes.Remove(entry); continue; }
                if (Time.time < entry.time || !invokes.Contains(entry)) continue;
                if (entry.repeatRate > 0f) entry.time += entry.repeatRate;
                else invokes.Remove(entry);
                Messages.Send(entry.owner, entry.methodName);
            }
        }
    }
}
