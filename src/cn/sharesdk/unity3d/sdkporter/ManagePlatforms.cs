/*
 * An empty MonoBehaviour whose Start does nothing.
 */
using UnityEngine;
using cn.sharesdk.unity3d.sdkporter;

namespace cn.sharesdk.unity3d.sdkporter
{
    public class ManagePlatforms : MonoBehaviour
    {
        void Start()
        {

        }
    }
}
