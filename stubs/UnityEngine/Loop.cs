// Stand-in for the Unity engine's player loop, coroutines and Time: a frame loop driven by the host/tests (not the real engine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public const float Step = 1f / 30f;
        public static event Action<float> Tickers;
        public static bool QuitRequested { get; internal set; }
        static string dataFolder;
        public static string ResFolder => Path.Combine(AppContext.BaseDirectory, "res");
        public static string DataFolder
        {
            get
            {
                dataFolder ??= Path.GetFullPath(Environment.GetEnvironmentVariable("GAME_DATA") ?? "data");
                Directory.CreateDirectory(dataFolder);
                return dataFolder;
            }
            set => dataFolder = value == null ? null : Path.GetFullPath(value);
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> running = new List<Coroutine>();
        static readonly HashSet<MonoBehaviour> invokers = new HashSet<MonoBehaviour>();
        static readonly List<(Object obj, float at)> timedDestroys = new List<(Object, float)>();
        static readonly List<Object> pendingDestroys = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly List<AsyncOperation> pendingOps = new List<AsyncOperation>();

        internal class Invocation { public string method; public float at, rate; public bool cancelled; }

        public static void Run(float seconds)
        {
            float end = Time.unscaledTime + seconds - Step / 2;
            while (Time.unscaledTime < end) Tick();
        }

        public static void Tick()
        {
            LoopContext.Install();
            Time.Advance(Step);
            AsyncOperation.PollAll();
            behaviours.RemoveAll(b => b.destroyed);
            var snapshot = behaviours.ToList();
            foreach (var mb in snapshot)
                if (!mb.destroyed && mb.onEnableDone && !mb.started)
                {
                    mb.started = true;
                    var r = Call(mb, "Start");
                    if (r is IEnumerator e) mb.StartCoroutine(e);
                }
            foreach (var mb in snapshot)
                if (!mb.destroyed && mb.onEnableDone && mb.started) Call(mb, "Update");
            RunInvokes();
            LoopContext.Instance.Run();
            RunCoroutines(false);
            if (Tickers != null)
                foreach (Action<float> t in Tickers.GetInvocationList())
                {
                    try { t(Time.deltaTime); }
                    catch (Exception e) { Debug.LogException(e); }
                }
            foreach (var mb in snapshot)
                if (!mb.destroyed && mb.onEnableDone && mb.started) Call(mb, "LateUpdate");
            RunCoroutines(true);
            Input.EndFrame();
            foreach (var d in timedDestroys.Where(d => d.at <= Time.time).ToList())
            {
                timedDestroys.Remove(d);
                pendingDestroys.Add(d.obj);
            }
            while (pendingDestroys.Count > 0)
            {
                var o = pendingDestroys[0];
                pendingDestroys.RemoveAt(0);
                DestroyNow(o);
            }
        }

        public static void Reset()
        {
            foreach (var g in objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(g);
            objects.Clear();
            behaviours.Clear();
            running.Clear();
            invokers.Clear();
            timedDestroys.Clear();
            pendingDestroys.Clear();
            pendingOps.Clear();
            QuitRequested = false;
            Time.ResetClock();
            Input.Clear();
        }

        public static void SendApplicationPause(bool paused) => Broadcast("OnApplicationPause", paused);
        public static void SendApplicationFocus(bool focused) => Broadcast("OnApplicationFocus", focused);
        // The player leaves the app (a page outside it, the home screen) and comes back: focus and pause are lost, then regained.
        public static void SendApplicationAway()
        {
            SendApplicationFocus(false);
            SendApplicationPause(true);
            SendApplicationPause(false);
            SendApplicationFocus(true);
        }
        public static void SendApplicationQuit()
        {
            Broadcast("OnApplicationQuit", null);
            Application.RaiseQuitting();
            // As the engine does, the preferences are written to disk when the app quits.
            PlayerPrefs.Save();
        }
        static void Broadcast(string method, object arg)
        {
            foreach (var mb in behaviours.ToList())
                if (!mb.destroyed && mb.onEnableDone) Call(mb, method, arg);
        }

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1 && !x.IsGenericMethodDefinition);
            methods[(type, name)] = m;
            return m;
        }

        static object Call(MonoBehaviour mb, string name, object arg = null)
        {
            var m = Find(mb.GetType(), name);
            if (m == null) return null;
            try { return m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            return null;
        }

        internal static void Added(MonoBehaviour mb)
        {
            LoopContext.Install();
            behaviours.Add(mb);
            Refresh(mb);
        }

        internal static void Refresh(GameObject g)
        {
            foreach (var c in g.components.ToList())
                if (c is MonoBehaviour mb) Refresh(mb);
            foreach (var child in g.transform.children.ToList()) Refresh(child.gameObject);
        }

        internal static void Refresh(MonoBehaviour mb)
        {
            if (mb.destroyed) return;
            bool activeH = mb.gameObject.activeInHierarchy;
            if (activeH && !mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
                if (mb.destroyed) return;
                activeH = mb.gameObject.activeInHierarchy;
            }
            bool live = activeH && mb.enabled && mb.awoken;
            if (live && !mb.onEnableDone) { mb.onEnableDone = true; Call(mb, "OnEnable"); }
            else if (!live && mb.onEnableDone) { mb.onEnableDone = false; Call(mb, "OnDisable"); }
            if (!activeH) mb.StopAllCoroutines();
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (t > 0) timedDestroys.Add((obj, Time.time + t));
            else if (!pendingDestroys.Contains(obj)) pendingDestroys.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject g)
            {
                foreach (var c in g.components.ToList()) if (!(c is Transform)) DestroyComponent(c);
                foreach (var child in g.transform.children.ToList()) DestroyNow(child.gameObject);
                g.transform.parentField?.children.Remove(g.transform);
                g.transform.parentField = null;
                g.transform.destroyed = true;
                g.destroyed = true;
                objects.Remove(g);
            }
            else if (obj is Transform t) DestroyNow(t.gameObject);
            else if (obj is Component c) DestroyComponent(c);
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb)
            {
                if (mb.onEnableDone) { mb.onEnableDone = false; Call(mb, "OnDisable"); }
                mb.StopAllCoroutines();
                mb.CancelInvoke();
                if (mb.awoken) Call(mb, "OnDestroy");
            }
            c.destroyed = true;
            c.gameObject.components.Remove(c);
        }

        internal static void Track(MonoBehaviour mb) => invokers.Add(mb);

        static void RunInvokes()
        {
            foreach (var mb in invokers.ToList())
            {
                if (mb.destroyed) { invokers.Remove(mb); continue; }
                if (!mb.gameObject.activeInHierarchy) continue;
                foreach (var inv in mb.invokes.ToList())
                {
                    if (inv.cancelled || inv.at > Time.time) continue;
                    if (inv.rate < 0) inv.cancelled = true;
                    else inv.at += Math.Max(inv.rate, Step);
                    Call(mb, inv.method);
                }
                mb.invokes.RemoveAll(i => i.cancelled);
                if (mb.invokes.Count == 0) invokers.Remove(mb);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, root = routine };
            co.stack.Push(routine);
            owner.coroutines.Add(co);
            running.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            while (true)
            {
                var top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Finish(co); return; }
                if (co.stopped) { Finish(co); return; }
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { Finish(co); return; }
                    continue;
                }
                var y = top.Current;
                if (y is CustomYieldInstruction c && !c.keepWaiting) continue;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction)) { co.stack.Push(nested); continue; }
                co.wait = y;
                co.yieldFrame = Time.frameCount;
                if (y is WaitForSeconds w) co.until = Time.time + w.seconds;
                return;
            }
        }

        static void Finish(Coroutine co)
        {
            co.done = true;
            co.owner.coroutines.Remove(co);
        }

        static bool Ready(Coroutine co, bool endOfFrame)
        {
            var y = co.wait;
            if (y is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame || Time.frameCount <= co.yieldFrame) return false;
            switch (y)
            {
                case WaitForSeconds _: return Time.time >= co.until;
                case CustomYieldInstruction c: return !c.keepWaiting;
                case Coroutine c: return c.done;
                case AsyncOperation a: return a.isDone;
                default: return true;
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var co in running.ToList())
            {
                if (co.done) continue;
                if (co.stopped || co.owner.destroyed) { Finish(co); continue; }
                bool ready;
                try { ready = Ready(co, endOfFrame); }
                catch (Exception e) { Debug.LogException(e); Finish(co); continue; }
                if (ready) Advance(co);
            }
            running.RemoveAll(c => c.done);
        }
    }

    sealed class LoopContext : SynchronizationContext
    {
        internal static readonly LoopContext Instance = new LoopContext();
        readonly Queue<(SendOrPostCallback, object)> queue = new Queue<(SendOrPostCallback, object)>();

        internal static void Install()
        {
            if (Current == null) SetSynchronizationContext(Instance);
        }

        public override void Post(SendOrPostCallback d, object state) { lock (queue) queue.Enqueue((d, state)); }
        public override void Send(SendOrPostCallback d, object state) => d(state);

        internal void Run()
        {
            int n;
            lock (queue) n = queue.Count;
            while (n-- > 0)
            {
                (SendOrPostCallback d, object state) item;
                lock (queue) item = queue.Dequeue();
                try { item.d(item.state); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal int yieldFrame;
        internal float until;
        internal bool stopped, done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float until = -1;
        public float waitTime { get; set; }
        public WaitForSecondsRealtime(float time) { waitTime = time; }
        public override bool keepWaiting
        {
            get
            {
                if (until < 0) until = Time.realtimeSinceStartup + waitTime;
                if (Time.realtimeSinceStartup < until) return true;
                until = -1;
                return false;
            }
        }
        public override void Reset() => until = -1;
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => !predicate();
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => predicate();
    }

    public class AsyncOperation : YieldInstruction
    {
        bool doneField;
        Action<AsyncOperation> completedHandlers;
        public bool isDone => doneField;
        public virtual float progress => doneField ? 1f : 0f;
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }
        public event Action<AsyncOperation> completed
        {
            add { if (doneField) value(this); else completedHandlers += value; }
            remove => completedHandlers -= value;
        }

        internal AsyncOperation(bool done = true) { doneField = done; if (!done) EngineLoop.pendingOps.Add(this); }
        public AsyncOperation() : this(true) { }

        internal virtual bool Poll() => true;

        internal void Complete()
        {
            if (doneField) return;
            doneField = true;
            EngineLoop.pendingOps.Remove(this);
            var h = completedHandlers;
            completedHandlers = null;
            try { h?.Invoke(this); } catch (Exception e) { Debug.LogException(e); }
        }

        internal static void PollAll()
        {
            foreach (var op in EngineLoop.pendingOps.ToList())
                if (op.Poll()) op.Complete();
        }
    }

    public static class Time
    {
        static double scaled, unscaled;
        public static float time => (float)scaled;
        public static float deltaTime { get; private set; }
        public static float unscaledTime => (float)unscaled;
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup => (float)unscaled;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void Advance(float step)
        {
            frameCount++;
            unscaledDeltaTime = step;
            unscaled = frameCount * (double)step;
            deltaTime = step * timeScale;
            scaled += (double)step * timeScale;
        }

        internal static void ResetClock()
        {
            scaled = unscaled = 0;
            deltaTime = unscaledDeltaTime = 0;
            frameCount = 0;
            timeScale = 1f;
        }
    }
}
