// Stand-in for UnityEngine.MonoBehaviour and its coroutines (the Unity engine is not available
// here): StartCoroutine with nested IEnumerators, the yield instructions, Invoke by method name.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_awoken;
        internal bool m_started;
        internal readonly List<Coroutine> m_coroutines = new List<Coroutine>();
        internal readonly List<Invocation> m_invokes = new List<Invocation>();

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!m_go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            m_coroutines.Add(co);
            co.Step();
            return co;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)EngineLoop.Call(this, methodName, new object[0]));
        }

        public void StopAllCoroutines()
        {
            foreach (var co in m_coroutines.ToArray()) co.Stop();
        }

        public void Invoke(string methodName, float time) { m_invokes.Add(new Invocation(methodName, Time.time + time, -1)); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            m_invokes.Add(new Invocation(methodName, Time.time + time, repeatRate));
        }

        public void CancelInvoke() { m_invokes.Clear(); }

        public void CancelInvoke(string methodName) { m_invokes.RemoveAll(i => i.method == methodName); }

    }

    internal class Invocation
    {
        public readonly string method;
        public float due;
        public readonly float repeat;
        public Invocation(string method, float due, float repeat) { this.method = method; this.due = due; this.repeat = repeat; }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        internal bool m_done;
        internal float m_progress;
        public bool isDone { get { return m_done; } }
        public float progress { get { return m_progress; } }
        public bool allowSceneActivation { get; set; } = true;
        /// <summary>
        /// A plain event here: a handler added after Complete has run is never called, unlike
        /// Unity, which calls a handler registered on an already finished operation at once.
        /// </summary>
        public event Action<AsyncOperation> completed;
        internal void Complete()
        {
            m_done = true;
            m_progress = 1f;
            completed?.Invoke(this);
        }
    }

    /// <summary>
    /// A running coroutine: a stack of IEnumerators (a yielded IEnumerator runs nested) and what the
    /// top one waits for.
    /// </summary>
    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour m_owner;
        readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        object m_wait;
        int m_yieldFrame;
        float m_wakeTime;
        internal bool m_done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_owner = owner;
            m_stack.Push(routine);
        }

        internal void Stop()
        {
            m_done = true;
            m_owner.m_coroutines.Remove(this);
        }

        internal bool WaitsForEndOfFrame { get { return m_wait is WaitForEndOfFrame; } }

        /// <summary>True when what the coroutine waits for has come in this frame's resume phase.</summary>
        internal bool Ready()
        {
            if (m_done || Time.frameCount <= m_yieldFrame) return false;
            switch (m_wait)
            {
                case WaitForSeconds _: return Time.time >= m_wakeTime;
                case Coroutine c: return c.m_done;
                case AsyncOperation op: return op.isDone;
                case WaitForEndOfFrame _: return false;
                default: return true;
            }
        }

        internal void Step()
        {
            m_wait = null;
            while (!m_done)
            {
                IEnumerator top = m_stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Stop();
                    return;
                }
                if (m_done) return;
                if (!moved)
                {
                    m_stack.Pop();
                    if (m_stack.Count == 0) { Stop(); return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested && !(y is Coroutine))
                {
                    m_stack.Push(nested);
                    continue;
                }
                m_wait = y;
                m_yieldFrame = Time.frameCount;
                if (y is WaitForSeconds w) m_wakeTime = Time.time + w.m_Seconds;
                return;
            }
        }
    }
}
