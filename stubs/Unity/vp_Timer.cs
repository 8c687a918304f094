// Stand-in for the outside timer utility vp_Timer (from the UFPS toolkit), which is not available here:
// only In(delay, callback) and CancelAll, the members the game's scripts call.
// A timer fires its callback once, on the first frame at which `delay` seconds of game time (scaled by
// Time.timeScale, like Time.time) have passed since it was set. Time counts from the frame after the one
// the timer was set in (set between frames: from the next frame on), stepped through the engine
// stand-in's frame loop after the Update messages. Timers outlive scene loads; EngineLoop.Reset drops
// them all. An exception in a callback is logged, as Unity logs one thrown from Update.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class vp_Timer
{
    public delegate void Callback();

    sealed class Timer
    {
        public double remaining;
        public Callback callback;
        public int createdFrame;
        public bool cancelled;
    }

    static readonly List<Timer> sTimers = new List<Timer>();

    static vp_Timer()
    {
        EngineLoop.AfterUpdate += Update;
        EngineLoop.Resetting += Clear;
    }

    /// <summary>Calls callback once, delay seconds of game time from now.</summary>
    public static void In(float delay, Callback callback)
    {
        if (callback == null) return;
        sTimers.Add(new Timer { remaining = delay, callback = callback, createdFrame = Time.frameCount });
    }

    /// <summary>Cancels every pending timer.</summary>
    public static void CancelAll()
    {
        foreach (var t in sTimers) t.cancelled = true;
        sTimers.Clear();
    }

    static void Update()
    {
        float dt = Time.deltaTime;
        foreach (var t in sTimers.ToArray())
        {
            if (t.cancelled || t.createdFrame == Time.frameCount) continue;
            t.remaining -= dt;
            if (t.remaining > 1e-5) continue;
            t.cancelled = true;
            sTimers.Remove(t);
            try { t.callback(); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }

    static void Clear() { CancelAll(); }
}
