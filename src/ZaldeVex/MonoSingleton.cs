using UnityEngine;

namespace ZaldeVex
{
    /// <summary>
    /// 单例组件: instance returns the live component of type T, or creates one on a new GameObject
    /// named after T when there is none. Init runs once, when instance first hands the component out.
    /// </summary>
    public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        private static T mInstance;

        public static T instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = FindObjectOfType<T>();
                    if (mInstance == null)
                    {
                        mInstance = new GameObject(typeof(T).Name).AddComponent<T>();
                    }
                    mInstance.Init();
                }
                return mInstance;
            }
        }

        public virtual void Init()
        {
        }
    }
}
