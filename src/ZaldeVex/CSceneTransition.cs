/*
 * Defines the scene transition kinds (none, black fade, white fade) and three transition phases:
 * In, Out and Hold.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ZaldeVex
{
    /// <summary>
    /// 转场类型
    /// </summary>
    public enum TransitionType
    {
        Null,
        BlackFade,
        WhiteFade,
    }


    /// <summary>
    /// 转场状态
    /// </summary>
    public enum TransitionState
    {
        In,

        Out,

        Hold,
    }
}
