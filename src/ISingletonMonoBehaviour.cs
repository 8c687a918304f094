/*
 * Declares one read-only flag, isSingletonObject, that implementing types must expose.
 */
using UnityEngine;

interface ISingletonMonoBehaviour
{
    bool isSingletonObject { get; }
}
