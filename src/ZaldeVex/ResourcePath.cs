using UnityEngine;

namespace ZaldeVex
{
    public class ResourcePath
    {
        /// <summary>
        /// 可读写目录: the root that downloaded resources are written under.
        /// </summary>
        public static string ReadWritePath
        {
            get { return Application.persistentDataPath; }
        }
    }
}
