// Stand-in for the Unity engine: the frame loop (Start/Update/LateUpdate, coroutines, Invoke, end-of-frame Destroy) and Time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace UnityEngine
{
    // What Unity's player does each frame; the host and the tests call RunFrame or Run.
    public static class EngineLoop
    {
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> running = new List<Coroutine>();
        static readonly List<KeyValuePair<float, KeyValuePair<MonoBehaviour, string>>> invokes = new List<KeyValuePair<float, KeyValuePair<MonoBehaviour, string>>>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        static bool quitRequested, quitSent;

        // Seconds of game time that each frame adds; when Paced, Run also waits that long in real time.
        public static float FrameTime = 1f / 30f;
        public static bool Paced;
        public static bool QuitRequested { get { return quitRequested; } }

        internal static void Register(MonoBehaviour mb) { behaviours.Add(mb); }
        internal static void StartCoroutine(Coroutine co) { running.Add(co); co.Step(); }
        internal static void Invoke(MonoBehaviour mb, string method, float due)
        {
            invokes.Add(new KeyValuePair<float, KeyValuePair<MonoBehaviour, string>>(due, new KeyValuePair<MonoBehaviour, string>(mb, method)));
        }
        internal static void ScheduleDestroy(Object obj, float due) { doomed.Add(new KeyValuePair<Object, float>(obj, due)); }

        // Runs frames until Application.Quit or maxFrames; returns the number of frames run.
        // After Application.Quit it sends OnApplicationQuit once (Quit then Run(0) ends a run that stopped on its frame count).
        public static int Run(int maxFrames)
        {
            int n = 0;
            while (n < maxFrames && !quitRequested)
            {
                var watch = Stopwatch.StartNew();
                RunFrame();
                n++;
                if (Paced)
                {
                    int left = (int)(FrameTime * 1000) - (int)watch.ElapsedMilliseconds;
                    if (left > 0) Thread.Sleep(left);
                }
            }
            if (quitRequested) SendQuit();
            return n;
        }

        public static void RunFrame()
        {
            Application.mainThread = Environment.CurrentManagedThreadId;
            Time.Advance(FrameTime);
            Application.RaiseOtherThreadLogs();
            SceneManagement.SceneManager.LoadPending();
            foreach (var mb in behaviours.ToArray())
            {
                if (!mb.started && Live(mb)) { mb.started = true; Messages.Send(mb, "Start", null); }
            }
            CallAll("Update");
            Resume(Coroutine.Wait.Frame);
            RunInvokes();
            CallAll("LateUpdate");
            Resume(Coroutine.Wait.EndOfFrame);
            DestroyDue();
            Time.frameCount++;
        }

        static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.awoken && mb.isActiveAndEnabled; }

        static void CallAll(string message)
        {
            foreach (var mb in behaviours.ToArray())
                if (mb.started && Live(mb) && Messages.Has(mb, message)) Messages.Send(mb, message, null);
        }

        static void Resume(Coroutine.Wait phase)
        {
            foreach (var co in running.ToArray())
                if (!co.done && co.Ready(phase)) co.Step();
            running.RemoveAll(c => c.done);
        }

        static void RunInvokes()
        {
            foreach (var inv in invokes.ToArray())
            {
                if (inv.Key > Time.time) continue;
                invokes.Remove(inv);
                MonoBehaviour mb = inv.Value.Key;
                var m = Messages.Find(mb.GetType(), inv.Value.Value, 0);
                if (!mb.destroyed && m != null) Messages.Call(mb, m, null);
            }
        }

        static void DestroyDue()
        {
            foreach (var pair in doomed.ToArray())
            {
                if (pair.Value > Time.time) continue;
                doomed.Remove(pair);
                Object.DestroyImmediate(pair.Key);
            }
            behaviours.RemoveAll(mb => mb.destroyed);
            GameObject.Compact();
        }

        internal static void RequestQuit() { quitRequested = true; }

        static void SendQuit()
        {
            if (quitSent) return;
            quitSent = true;
            foreach (var mb in behaviours.ToArray())
                if (!mb.destroyed && mb.awoken) Messages.Send(mb, "OnApplicationQuit", null);
        }

        // Destroys every object and clears the loop (tests start from an empty scene).
        public static void Reset()
        {
            foreach (var go in new List<GameObject>(GameObject.Live())) if (go.transform.parent == null) Object.DestroyImmediate(go);
            behaviours.Clear();
            running.Clear();
            invokes.Clear();
            doomed.Clear();
            GameObject.Compact();
            quitRequested = quitSent = false;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool doneValue;
        public bool isDone { get { return doneValue; } }
        public virtual float progress { get { return doneValue ? 1f : 0f; } }
        internal void Complete() { doneValue = true; }
    }

    // A running coroutine: a stack of IEnumerators and what the top one waits for.
    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait { Frame, EndOfFrame }

        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal string methodName;
        internal bool done;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitingFor;
        float resumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
            stack.Push(routine);
        }

        internal void Stop()
        {
            done = true;
            owner.coroutines.Remove(this);
        }

        internal bool Ready(Wait phase)
        {
            if (owner.destroyed) { Stop(); return false; }
            switch (waitingFor)
            {
                case WaitForEndOfFrame _: return phase == Wait.EndOfFrame;
                case WaitForSeconds _: return phase == Wait.Frame && Time.time >= resumeAt;
                case Coroutine c: return phase == Wait.Frame && c.done;
                case AsyncOperation op: return phase == Wait.Frame && op.isDone;
                default: return phase == Wait.Frame;
            }
        }

        internal void Step()
        {
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Stop(); return; }
                if (done) return;
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) { Stop(); return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                waitingFor = y;
                if (y is WaitForSeconds w) resumeAt = Time.time + w.seconds;
                return;
            }
        }
    }

    public static class Time
    {
        // Counted from the start of the process, as the player counts from its own start.
        static readonly System.DateTime started = Process.GetCurrentProcess().StartTime;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; internal set; }
        public static float realtimeSinceStartup { get { return (float)(System.DateTime.Now - started).TotalSeconds; } }

        internal static void Advance(float step)
        {
            unscaledDeltaTime = step;
            deltaTime = step * timeScale;
            time += deltaTime;
        }
    }
}
