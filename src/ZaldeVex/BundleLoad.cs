/*
 * Loads assets from AssetBundles under an AssetBundle folder. Each bundle's dependencies are
 * resolved through the root AssetBundleManifest, and every opened bundle is cached in a static
 * dictionary keyed by lowercased path. Init must load the manifest first; without it, bundle loads
 * return null and lookups fall back to Resources. LoadBundle instantiates GameObjects under an
 * optional parent and returns other assets as they are. The reload, unload and clear methods
 * release cached bundles.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ZaldeVex
{
    public class BundleLoad : MonoSingleton<BundleLoad>
    {
        /// <summary>
        /// Set by Init and checked by Clear, so the static Clear does nothing before an instance
        /// has been initialized.
        /// </summary>
        private static BundleLoad mInstance = null;

        /// <summary>
        /// Static, so the cache outlives any one instance; its keys are lowercased bundle paths,
        /// dependencies included.
        /// </summary>
        static Dictionary<string, AssetBundle> dict = new Dictionary<string, AssetBundle>();

        //内容根节点
        public Transform mRoot;

        private AssetBundleManifest mRootManifest;
        private bool mIsFirstLoadBundle = true;

        public override void Init()
        {
            mInstance = this;
            DontDestroyOnLoad(gameObject);
            LoadManifest();
        }

        void OnDestroy()
        {
            Clear();
            if (mRootManifest != null)
            {
                DestroyImmediate(mRootManifest, true);
                mRootManifest = null;
            }
        }

        //初始化manifast
        void LoadManifest()
        {
            Debug.LogWarning("Load Manifest");
            AssetBundle ab = GetPlatform("AssetBundle");
            if (ab == null)
                return;
            // The manifest object is read out, then the bundle is unloaded with false, which keeps
            // that loaded object usable while freeing the bundle.
            Object asset = ab.LoadAsset("AssetBundleManifest" );
            mRootManifest = asset as AssetBundleManifest;
            ab.Unload(false);
        }

        //单独加载,path是相对路径如：card1.unity3d。
        AssetBundle LoadFromFile(string subpath)
        {
            string outFullPath = "";
            // Looks for AssetBundle/<subpath> in the versioned read-write folder, then in
            // streaming assets; a bundle found in neither yields null.
            var isfind = Extensions.GetFullPathForFile("AssetBundle/" + subpath, out outFullPath);
            if (isfind)
            {
            return AssetBundle.LoadFromFile(outFullPath);
            }
            return null;
        }

        //通过android加载assetbundle byte[] 
        Object LoadByAndroid(string endPath)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = null;
            if (jc != null)
            {
                jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            }

            byte[] data = jo.Call<byte[]>("LoadAB", "AssetBundle/" + endPath);
            return AssetBundle.LoadFromMemory(data);
        }

        public Object LoadBundle<T>(string subpath, Transform tParent ) where T : Object
        {
            Debug.LogFormat("加载路径{0}", subpath);
            // Spawned objects are named after the last path segment; for example, "ui/card1" gives
            // "card1".
            string str_name = SubString(subpath);
            T obj = Load<T>(subpath);
            if (obj == null)
                return null;
            if (obj.GetType() == typeof(GameObject))
            {
                GameObject originGo = obj as GameObject;
                GameObject go = Instantiate(originGo);
                if (tParent != null)
                    go.transform.SetParent(tParent);
                go.name = str_name;
                // SetParent keeps the world pose, so the source object's local position, scale and
                // rotation are reapplied to place the copy relative to its new parent.
                go.transform.localPosition = originGo.transform.localPosition;
                go.transform.localScale = originGo.transform.localScale;
                go.transform.localRotation = originGo.transform.localRotation;
                return go;
            }
            else {
                return obj;
            }
        }     

        T Load<T>(string subpath) where T : UnityEngine.Object 
        {
            // While this flag is true, bundles are tried before Resources; otherwise Resources
            // comes first.
            if (mIsFirstLoadBundle)
            {
                return LoadFromBundle<T>(subpath);
            }
            {
                return LoadFromResource<T>(subpath);
            }
        }

        AssetBundle GetPlatform(string path)
        {
            return LoadFromFile(path);
        }

        UnityEngine.Object DoLoadFromBundle<T>(string subpath) where T : UnityEngine.Object
        {
            if (mRootManifest == null)
            {
                return null;
            }
            // Dependencies are opened and cached before the requested bundle; one that cannot be
            // found is skipped without error.
            string[] dependencies = mRootManifest.GetAllDependencies(subpath);
            for (int i = 0, max = dependencies.Length; i < max; ++i)
            {
                string depend_key = dependencies[i].ToLower();
                if (!dict.ContainsKey(depend_key))
                {
                    AssetBundle dependAb = GetPlatform(depend_key);
                    if (dependAb != null)
                    {
                        dict.Add(depend_key, dependAb);
                    }
                }
            }
            AssetBundle ab;
            string bundle_key = subpath.ToLower();
            if (!dict.ContainsKey(bundle_key))
            {
                ab = GetPlatform(bundle_key);
                if (ab == null)
                    return null;
                dict.Add(bundle_key, ab);
            }
            else
            {
                ab = dict[bundle_key];
            }

            // The asset name is the last segment of subpath; for example, "ui/card1" loads asset
            // "card1" from bundle "ui/card1".
            return ab.LoadAsset<T>(SubString(subpath));
        }

        T LoadFromBundle<T>(string subpath) where T : UnityEngine.Object
        {
            T o = DoLoadFromBundle<T>(subpath) as T;
            if (o == null)
            {
                o = Resources.Load<T>(subpath);
            }
            return o;
        }
        T LoadFromResource<T>(string subpath) where T : UnityEngine.Object
        {
            T o = Resources.Load<T>(subpath) ;
            if (o == null)
            {
                o = DoLoadFromBundle<T>(subpath) as T;
            }
            return o;
        }

        public void TryReloadBundle(List<string> fileList)
        {
            for (int i = 0, max = fileList.Count; i < max; ++i)
            {
                string file = fileList[i];
                // Any listed file under AssetBundle/ (with either slash) resets the whole cache
                // once. Bundles are unloaded with false, so objects already loaded from them stay
                // alive, and then the manifest is reloaded.
                if (file.StartsWith("AssetBundle/") || file.StartsWith("AssetBundle\\"))
                {
                    foreach (var item in dict)
                    {
                        item.Value.Unload(false);
                    }
                    dict.Clear();
                    if (mRootManifest != null)
                    {
                        DestroyImmediate(mRootManifest, true);
                        mRootManifest = null;
                    }
                    LoadManifest();
                    break;
                }
            }
        }

        public void UnloadBundle(string path, bool unloadAllLoadedObjects)
        {
            string bundle_key = path.ToLower();
            if (dict.ContainsKey(bundle_key))
            {
                dict[bundle_key].Unload(unloadAllLoadedObjects);
            }
            dict.Remove(bundle_key);
        }

        //清理bundle资源
       public static  void Clear()
        {
            if (mInstance != null)
            {
                foreach (var item in dict)
                {
                    // Unloading with true also destroys assets loaded from these bundles, unlike
                    // the reload path.
                    item.Value.Unload(true);
                }
                dict.Clear();
                Resources.UnloadUnusedAssets();
                Debug.LogWarning("Clear Bundles");
            }
        }

        string SubString(string subpath)
        {
            string subStr = string.Empty;
            // Only forward slashes split the path; for example, "a/b/c" gives "c", and "c" stays
            // "c".
            int index = subpath.LastIndexOf("/");
            if (index == -1)
            {
                subStr = subpath;
            }
            else {
                subStr = subpath.Substring(index + 1);
            }
            return subStr;
        }
    }
}
