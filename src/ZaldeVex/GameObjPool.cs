/*
 * Reuses scene objects by name. Pool takes an object from the queue named after its path, or loads
 * a new one through BundleLoad. Push deactivates an object and queues it under its name, so
 * objects must keep the name set at creation. The animated Pool overload plays an AnimationState
 * effect and pushes the object back after the delay. The singleton attaches itself to the object
 * named Main and creates a persistent one when none exists.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ZaldeVex
{
    public class GameObjPool : MonoBehaviour
    {
        private static GameObjPool mInstance;
        Dictionary<string, Queue<GameObject>> mQue = new Dictionary<string, Queue<GameObject>>();

        public Transform mCanvas;

        /// <summary>
        /// 获得正在使用的canvas面板
        /// </summary>
        /// <returns></returns>
        public Transform Canvas()
        {
            // Start caches the scene's Canvas when one exists; this looks again if the field is
            // missing or destroyed.
            if (mCanvas == null)
            {
                mCanvas = GameObject.Find("Canvas").transform;
            }
            return mCanvas;
        }

        public static GameObjPool instance
        {
            get
            {
                if (mInstance == null)
                {
                    GameObject go = GameObject.Find("Main");
                    if (!go)
                    {
                        GameObject main = new GameObject();
                        main.name = "Main";
                        DontDestroyOnLoad(main);
                        mInstance = main.AddComponent(typeof(GameObjPool)) as GameObjPool;
                    }
                    else
                    {
                        mInstance = go.AddComponent(typeof(GameObjPool)) as GameObjPool;
                    }
                }

                return mInstance;
            }
        }
        void Start()
        {
            GameObject go = GameObject.Find("Canvas");
            if (go != null)
            {
                mCanvas = go.transform;
            }
        }


        public void Push(GameObject go)
        {
            if (go == null)
            {
                return;
            }

            string goName = go.name;
            // Tips are also listed in ShowTip.mGoList, and each push removes the first entry, so
            // tips are expected to come back in the order they were shown.
            if (go.name == "PoolGo/ShowTip")
            {
                ShowTip.instance.mGoList.RemoveAt(0);
            }
            go.SetActive(false);
            // Duplicates are not detected, so pushing the same object twice queues it twice.
            if (go != null && mQue.ContainsKey(goName))
            {
                mQue[goName].Enqueue(go);
            }
            else
            {
                if (!mQue.ContainsKey(goName))
                {
                    mQue.Add(goName, new Queue<GameObject>());
                    mQue[goName].Enqueue(go);
                }
            }
        }

        public GameObject Pool(string path, Anim ani, Vector3 pos, Transform parent)
        {
            GameObject go = CreateGO(path, parent);

            go.transform.localPosition = pos;
            AnimationState.PlayAnim(go, ani, Push);
            return go;
        }


        public GameObject Pool(string path, Transform parent)
        {
            GameObject go = CreateGO(path, parent);
            return go;
        }

        GameObject CreateGO(string path, Transform parent)
        {
            GameObject go = null;
            if (mQue.ContainsKey(path) && mQue[path].Count > 0)
            {
                go = mQue[path].Dequeue();
                // A queued object destroyed in the meantime compares equal to null under Unity's
                // overloaded ==, so a fresh one is loaded instead.
                if (go == null)
                {
                    go = MonoSingleton<BundleLoad>.instance.LoadBundle<GameObject>(path, parent) as GameObject;

                    go.name = path;

                    return go;
                }

                go.SetActive(true);
                // Setting parent keeps the world position, so the local position is saved and
                // restored to keep the object's previous local offset.
                Vector3 pos = go.transform.localPosition;
                go.transform.parent = parent;
                go.transform.localPosition = pos;
            }
            else
            {
                go = MonoSingleton<BundleLoad>.instance.LoadBundle<GameObject>(path, parent) as GameObject;
                go.name = path;
            }
            return go;
        }
    }
}
