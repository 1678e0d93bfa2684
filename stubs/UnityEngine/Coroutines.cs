// Stand-in for Unity's coroutines, yield instructions and Invoke - not the real engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done;
        internal EngineHost.Wait wait;
        internal double until;
        internal int frame;
        internal object waitOn;
        internal readonly List<Coroutine> waiters = new List<Coroutine>();
        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    /// <summary>
    /// Unlike Unity's, this class does not implement IEnumerator, so it cannot be started with
    /// StartCoroutine; the host only polls keepWaiting.
    /// </summary>
    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
        public virtual void Reset() { }
    }

    // Counts unscaled (real) time from the first time it is asked.
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        double waitUntil = -1;
        public float waitTime { get; set; }
        public WaitForSecondsRealtime(float time) { waitTime = time; }
        public override bool keepWaiting
        {
            get
            {
                if (waitUntil < 0) waitUntil = Time.unscaledTimeD + waitTime;
                bool wait = Time.unscaledTimeD < waitUntil - 1e-6;
                if (!wait) Reset();
                return wait;
            }
        }
        public override void Reset() { waitUntil = -1; }
    }

    /// <summary>
    /// Only isDone here; Unity's AsyncOperation also has progress, priority, allowSceneActivation
    /// and a completed event.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; private set; }
        internal void Complete() { isDone = true; }
    }

    public static partial class EngineHost
    {
        internal enum Wait { Frame, Seconds, FixedUpdate, EndOfFrame, Custom, Async, Coroutine }

        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        // Runs at once until its first yield, as in the engine.
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!owner.go.activeInHierarchy || owner.destroyed)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { LogException(e, co.owner, co.methodName ?? "coroutine"); more = false; }
            if (co.done) return;
            if (!more) { Finish(co); return; }
            object y = co.routine.Current;
            co.frame = Time.frameCount;
            co.waitOn = y;
            co.wait = Wait.Frame;
            if (y is WaitForSeconds w) { co.wait = Wait.Seconds; co.until = Time.timeD + w.seconds; }
            else if (y is WaitForFixedUpdate) co.wait = Wait.FixedUpdate;
            else if (y is WaitForEndOfFrame) co.wait = Wait.EndOfFrame;
            else if (y is CustomYieldInstruction cy) { co.wait = Wait.Custom; bool started = cy.keepWaiting; }
            else if (y is AsyncOperation) co.wait = Wait.Async;
            else if (y is Coroutine c) { if (!c.done) { co.wait = Wait.Coroutine; c.waiters.Add(co); } }
            else if (y is IEnumerator e)
            {
                Coroutine child = StartCoroutine(co.owner, e, null);
                if (child != null && !child.done) { co.wait = Wait.Coroutine; child.waiters.Add(co); }
            }
        }

        static void Finish(Coroutine co)
        {
            co.done = true;
            coroutines.Remove(co);
            foreach (Coroutine w in co.waiters)
                if (!w.done) Step(w);
        }

        static void ResumeCoroutines(Wait phase)
        {
            int frame = Time.frameCount;
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                bool ready;
                switch (co.wait)
                {
                    case Wait.Frame: ready = phase == Wait.Frame && frame > co.frame; break;
                    case Wait.Seconds: ready = phase == Wait.Frame && frame > co.frame && Time.timeD >= co.until - 1e-6; break;
                    case Wait.Custom: ready = phase == Wait.Frame && frame > co.frame && !((CustomYieldInstruction)co.waitOn).keepWaiting; break;
                    case Wait.Async: ready = phase == Wait.Frame && frame > co.frame && ((AsyncOperation)co.waitOn).isDone; break;
                    default: ready = co.wait == phase; break;
                }
                if (ready) Step(co);
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (Coroutine co in coroutines.ToArray())
                if (ReferenceEquals(co.owner, owner) && which(co))
                {
                    co.done = true;
                    coroutines.Remove(co);
                }
        }

        // StartCoroutine(string [, value]): the method's IEnumerator.
        internal static IEnumerator CallForRoutine(MonoBehaviour mb, string methodName, object value)
        {
            MethodInfo m = FindMethod(mb.GetType(), methodName, value == null ? 0 : 1) ?? FindMethod(mb.GetType(), methodName, 1);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return Invoke(mb, m, m.GetParameters().Length == 0 ? new object[0] : new object[] { value }) as IEnumerator;
        }

        // ---- Invoke / InvokeRepeating, on scaled time ----

        internal sealed class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
            public float rate;
            public bool cancelled;
        }

        internal static readonly List<Invocation> invokes = new List<Invocation>();

        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float rate)
        {
            invokes.Add(new Invocation { owner = mb, method = method, due = Time.timeD + time, rate = rate });
        }

        internal static void CancelInvokes(MonoBehaviour mb, string method)
        {
            foreach (Invocation i in invokes)
                if (ReferenceEquals(i.owner, mb) && (method == null || i.method == method)) i.cancelled = true;
            invokes.RemoveAll(i => i.cancelled);
        }

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.cancelled || Time.timeD < i.due - 1e-6) continue;
                // A repeat runs at most once a frame and is not made up later: one that fell behind
                // (a rate shorter than the frame) is next due a rate after now, so it stops while time stands still.
                if (i.rate > 0f) { i.due += i.rate; if (i.due <= Time.timeD + 1e-6) i.due = Time.timeD + i.rate; }
                else { i.cancelled = true; invokes.Remove(i); }
                MethodInfo m = FindMethod(i.owner.GetType(), i.method, 0);
                if (m == null) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
                else Invoke(i.owner, m, new object[0]);
            }
        }
    }
}
