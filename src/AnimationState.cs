/*
 * Plays a short DOTween effect on an object and, after a fixed delay, passes the object to a
 * callback. GameObjPool.Pool passes Push as that callback, so the object goes back to the pool
 * when the delay ends.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class AnimationState
{
    public static void PlayAnim(GameObject go, Anim ani, Action<GameObject> action)
    {
        Sequence mSequence = DOTween.Sequence();
        // BigToSmall scales to 1.3 over 0.1 s, then settles to 1 over 0.5 s. DownUp moves to world
        // Y 150 over 0.1 s. None starts only a 2 s delay. An Anim value with no case here
        // schedules no callback.
        switch (ani)
        {
            case Anim.BigToSmall:
                // The delay is set from a callback at the start of the sequence, so the 1.5 s runs
                // alongside the tween rather than after it.
                mSequence.AppendCallback(() =>
                {
                    SetHideGo(1.5f, go, action);
                }).Append(go.transform.DOScale(1.3f, 0.1f)).Append(go.transform.DOScale(1, 0.5f));
                break;

            case Anim.None:
                SetHideGo(2f, go, action);
                break;

            case Anim.DownUp:
                mSequence.AppendCallback(() =>
                {
                    SetHideGo(1.5f, go, action);
                }).Append(go.transform.DOMoveY(150, 0.1f));
                break;
        }
    }

    /// <summary>
    /// 回池
    /// </summary>
    /// <param name="time">计时时间</param>
    /// <param name="go">回池的物体</param>
    /// <param name="action">回池方法</param>
    static void SetHideGo(float time, GameObject go, Action<GameObject> action)
    {
        vp_Timer.In(time, delegate ()
        {
            action(go);
        });
    }

}
