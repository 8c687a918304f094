// Stand-in for the outside tweening library DG.Tweening (DOTween), which is not available here.
// Only what the game's scripts call: DOTween.To (float), DOTween.Sequence, Transform.DOScale and
// DOMoveY, SetLoops / SetEase / SetDelay / From, Sequence.Append / AppendCallback / InsertCallback,
// Kill (safe on a null tween), and the DOTweenPath component's waypoint list.
// Tweens really run through the engine stand-in's frame loop: after each frame's Update messages every
// playing tween advances by Time.deltaTime (scaled game time, so Time.timeScale = 0 stops them, as the
// game sets no unscaled update). A tween counts its time from the frame after the one it was made in
// (made between frames, from the next frame on), so a 0.2 s tween ends 0.2 s of game time later.
// A tween whose target (Transform) is destroyed is dropped; exceptions in getters, setters and
// callbacks are logged and, for getters/setters, drop the tween. EngineLoop.Reset drops every tween.
// Without SetEase a tween uses Ease.OutQuad, DOTween's default.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;
using Object = UnityEngine.Object;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public enum LoopType { Restart, Yoyo, Incremental }

    public enum Ease { Unset, Linear, InQuad, OutQuad, InOutQuad }

    public delegate void TweenCallback();

    /// <summary>A tween or a sequence. Times below are local: seconds since its delay ended.</summary>
    public abstract class Tween
    {
        internal const double Eps = 1e-5;

        internal float delay;
        internal float duration;          // one loop
        internal int loops = 1;           // -1 = infinite
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease = Ease.Unset;
        internal Object target;           // null when the tween has none (DOTween.To)
        internal bool killed, nested, started;
        internal readonly int createdFrame;
        internal double elapsed;          // top-level only: game time since it began counting, delay included
        double m_t = -1;                  // last local time rendered; -1 = not yet

        internal Tween()
        {
            createdFrame = Time.frameCount;
            TweenManager.Add(this);
        }

        internal bool Infinite { get { return loops < 0; } }
        internal int LoopCount { get { return loops == 0 ? 1 : loops; } }

        /// <summary>Local length of all loops; infinite ones count as one loop when nested in a sequence.</summary>
        internal double Length
        {
            get
            {
                if (Infinite) return nested ? duration : double.PositiveInfinity;
                return (double)duration * LoopCount;
            }
        }

        internal bool TargetGone { get { return !ReferenceEquals(target, null) && target == null; } }

        /// <summary>Moves the tween to local time t, starting it up on the first call.</summary>
        internal void Advance(double t)
        {
            if (!started)
            {
                started = true;
                Startup();
            }
            Render(m_t, t);
            m_t = t;
        }

        internal virtual void Startup() { }

        internal abstract void Render(double from, double to);

        /// <summary>Splits a local time into its loop index and the position within that loop.</summary>
        internal void LoopOf(double t, out int k, out double p)
        {
            if (duration <= 0) { k = Infinite ? 0 : LoopCount - 1; p = 0; return; }
            k = (int)Math.Floor(t / duration);
            if (!Infinite && k >= LoopCount) k = LoopCount - 1;
            if (k < 0) k = 0;
            p = t - (double)k * duration;
            if (p < 0) p = 0;
            if (p > duration) p = duration;
        }

        internal static float Evaluate(Ease ease, float f)
        {
            switch (ease)
            {
                case Ease.Linear: return f;
                case Ease.InQuad: return f * f;
                case Ease.InOutQuad: return f < 0.5f ? 2 * f * f : -1 + (4 - 2 * f) * f;
                default: return -f * (f - 2); // OutQuad, also for Unset
            }
        }

        internal void DoKill(bool complete)
        {
            if (killed) return;
            if (complete && !Infinite && !TargetGone)
            {
                try { Advance(Length); }
                catch (Exception e) { Debug.LogException(e); }
            }
            killed = true;
        }
    }

    /// <summary>A tween of one value from a start to an end value.</summary>
    public abstract class Tweener : Tween
    {
        internal abstract void MakeFrom(bool isRelative);
    }

    internal sealed class ValueTweener<T> : Tweener
    {
        readonly DOGetter<T> m_getter;
        readonly DOSetter<T> m_setter;
        readonly Func<T, T, float, T> m_lerp;
        readonly Func<T, T, T> m_add, m_sub;
        T m_start, m_end;
        bool m_fromSet;

        internal ValueTweener(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Object target,
            Func<T, T, float, T> lerp, Func<T, T, T> add, Func<T, T, T> sub)
        {
            m_getter = getter;
            m_setter = setter;
            m_end = endValue;
            this.duration = duration;
            this.target = target;
            m_lerp = lerp;
            m_add = add;
            m_sub = sub;
        }

        internal override void Startup()
        {
            if (!m_fromSet) m_start = m_getter();
        }

        /// <summary>From: the target jumps now to the given value (or current + value) and tweens back.</summary>
        internal override void MakeFrom(bool isRelative)
        {
            if (started || m_fromSet || TargetGone) return;
            T current = m_getter();
            m_start = isRelative ? m_add(current, m_end) : m_end;
            m_end = current;
            m_fromSet = true;
            m_setter(m_start);
        }

        internal override void Render(double from, double to)
        {
            if (TargetGone) return;
            LoopOf(to, out int k, out double p);
            float f = duration <= 0 ? 1f : (float)(p / duration);
            if (loopType == LoopType.Yoyo && (k & 1) == 1) f = 1f - f;
            T value = m_lerp(m_start, m_end, Evaluate(ease, f));
            if (loopType == LoopType.Incremental && k > 0)
            {
                T step = m_sub(m_end, m_start);
                for (int i = 0; i < k; i++) value = m_add(value, step);
            }
            m_setter(value);
        }
    }

    /// <summary>A timeline of tweens and callbacks.</summary>
    public sealed class Sequence : Tween
    {
        sealed class Item
        {
            public double pos;
            public Tween tween;
            public TweenCallback callback;
        }

        readonly List<Item> m_items = new List<Item>(); // kept sorted by position, stable

        internal Sequence() { }

        void Insert(Item item)
        {
            int i = m_items.Count;
            while (i > 0 && m_items[i - 1].pos > item.pos) i--;
            m_items.Insert(i, item);
        }

        public Sequence Append(Tween t)
        {
            if (t == null || t.killed || t.nested || t.started) return this;
            t.nested = true;
            Insert(new Item { pos = duration, tween = t });
            duration += (float)(t.delay + t.Length);
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            if (callback != null) Insert(new Item { pos = duration, callback = callback });
            return this;
        }

        public Sequence InsertCallback(float atPosition, TweenCallback callback)
        {
            if (callback == null) return this;
            Insert(new Item { pos = atPosition, callback = callback });
            if (atPosition > duration) duration = atPosition;
            return this;
        }

        internal override void Render(double from, double to)
        {
            LoopOf(to, out int k1, out double p1);
            int k0;
            double p0;
            if (from < 0) { k0 = 0; p0 = -1; }
            else LoopOf(from, out k0, out p0);
            if (duration <= 0) { k0 = k1; }

            for (int k = k0; k <= k1 && !killed; k++)
            {
                bool backward = loopType == LoopType.Yoyo && (k & 1) == 1;
                double a, b = k == k1 ? p1 : duration;
                if (k == k0) a = p0;
                else if (loopType == LoopType.Yoyo) a = 0;  // continues from where the last loop turned
                else
                {
                    Rewind();
                    a = -1;
                }
                if (backward) Span(a < 0 ? duration : duration - a, duration - b);
                else Span(a, b);
            }
        }

        /// <summary>Plays the timeline from a to b (a may be -1: before the start).</summary>
        void Span(double a, double b)
        {
            if (b >= a)
            {
                foreach (var item in m_items.ToArray())
                {
                    if (killed) return;
                    if (item.callback != null)
                    {
                        if (item.pos > a + Eps && item.pos <= b + Eps) Call(item.callback);
                        continue;
                    }
                    double s = item.pos + item.tween.delay, e = s + item.tween.Length;
                    bool reached = b >= s - Eps;
                    bool notPast = a < e - Eps || a < s - Eps;
                    if (reached && notPast) item.tween.Advance(Clamp(b - s, 0, e - s));
                }
            }
            else
            {
                var items = m_items.ToArray();
                for (int i = items.Length - 1; i >= 0; i--)
                {
                    if (killed) return;
                    var item = items[i];
                    if (item.callback != null)
                    {
                        if (item.pos < a - Eps && item.pos >= b - Eps) Call(item.callback);
                        continue;
                    }
                    double s = item.pos + item.tween.delay, e = s + item.tween.Length;
                    if (a > s + Eps && b < e + Eps) item.tween.Advance(Clamp(b - s, 0, e - s));
                }
            }
        }

        /// <summary>A restarting loop puts the started tweens back to their start, last first.</summary>
        void Rewind()
        {
            for (int i = m_items.Count - 1; i >= 0; i--)
            {
                var t = m_items[i].tween;
                if (t != null && t.started) t.Advance(0);
            }
        }

        static double Clamp(double v, double lo, double hi) { return v < lo ? lo : v > hi ? hi : v; }

        static void Call(TweenCallback callback)
        {
            try { callback(); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }

    public static class DOTween
    {
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return TweenManager.Float(getter, setter, endValue, duration, null);
        }

        public static Sequence Sequence()
        {
            return new Sequence();
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return new ValueTweener<Vector3>(() => target.localScale, v => target.localScale = v,
                Vector3.one * endValue, duration, target,
                (a, b, f) => a + (b - a) * f, (a, b) => a + b, (a, b) => a - b);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return TweenManager.Float(() => target.position.y, y =>
            {
                Vector3 p = target.position;
                p.y = y;
                target.position = p;
            }, endValue, duration, target);
        }
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>Loops: -1 forever; 0 or 1 plays once. Restart, unless a LoopType is given.</summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            if (t != null && !t.started) t.loops = loops < 0 ? -1 : loops;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (t != null && !t.started)
            {
                t.loops = loops < 0 ? -1 : loops;
                t.loopType = loopType;
            }
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null) t.ease = ease;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (t != null && !t.started) t.delay = delay;
            return t;
        }

        /// <summary>Plays from the given value (current + value when relative) to the current one;
        /// the target takes the from value at once.</summary>
        public static T From<T>(this T t, bool isRelative) where T : Tweener
        {
            if (t != null)
            {
                try { t.MakeFrom(isRelative); }
                catch (Exception e) { Debug.LogException(e); t.killed = true; }
            }
            return t;
        }
    }

    public static class TweenExtensions
    {
        /// <summary>Stops the tween for good (at its end when complete). Does nothing on a null tween.</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || t.nested) return;
            t.DoKill(complete);
        }
    }

    /// <summary>A component holding a path's waypoints (the game only reads them).</summary>
    public class DOTweenPath : MonoBehaviour
    {
        public List<Vector3> wps = new List<Vector3>();
    }

    /// <summary>Steps the playing tweens once a frame; not part of DOTween's API.</summary>
    internal static class TweenManager
    {
        static readonly List<Tween> sTweens = new List<Tween>();

        static TweenManager()
        {
            EngineLoop.AfterUpdate += Update;
            EngineLoop.Resetting += Clear;
        }

        internal static void Add(Tween t) { sTweens.Add(t); }

        internal static Tweener Float(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration, Object target)
        {
            return new ValueTweener<float>(getter, setter, endValue, duration, target,
                (a, b, f) => a + (b - a) * f, (a, b) => a + b, (a, b) => a - b);
        }

        static void Update()
        {
            float dt = Time.deltaTime;
            foreach (var t in sTweens.ToArray())
            {
                if (t.killed || t.nested || t.createdFrame == Time.frameCount) continue;
                if (t.TargetGone) { t.killed = true; continue; }
                t.elapsed += dt;
                double local = t.elapsed - t.delay;
                if (local < -Tween.Eps) continue;
                if (local < 0) local = 0;
                double length = t.Length;
                bool done = !t.Infinite && local >= length - Tween.Eps;
                if (done) local = length;
                try { t.Advance(local); }
                catch (Exception e)
                {
                    Debug.LogWarning("DOTween stand-in: a tween's getter or setter threw, so it was dropped: " + e.Message);
                    t.killed = true;
                }
                if (done) t.killed = true;
            }
            sTweens.RemoveAll(t => t.killed || t.nested);
        }

        static void Clear()
        {
            foreach (var t in sTweens) t.killed = true;
            sTweens.Clear();
        }
    }
}
