/*
 * Passes on the device identifier from Unity's SystemInfo without change.
 */
using UnityEngine;

namespace ZaldeVex
{
    public class XTools
    {
        /// <summary>
        /// 设备唯一标识
        /// </summary>
        public static string GetUDID()
        {
            return SystemInfo.deviceUniqueIdentifier;
        }
    }
}
