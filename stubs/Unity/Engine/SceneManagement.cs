// Stand-in for UnityEngine.SceneManagement (the Unity engine is not available here). Scene files
// do not exist: a load, done at the start of the next frame, destroys the objects not kept with
// DontDestroyOnLoad, makes the named scene active and sends OnLevelWasLoaded; the new scene holds
// nothing until sceneLoaded's listeners build it.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
        public bool IsValid() { return name != null; }
    }

    public static class SceneManager
    {
        static Scene sActive = new Scene { name = "", buildIndex = 0 };
        static readonly List<string> sNames = new List<string> { "" };
        static readonly List<KeyValuePair<string, AsyncOperation>> sPending = new List<KeyValuePair<string, AsyncOperation>>();

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        static SceneManager() { EngineLoop.BeforeFrame += LoadPending; }

        public static Scene GetActiveScene() { return sActive; }

        public static void LoadScene(string sceneName) { Queue(sceneName); }

        public static void LoadScene(int sceneBuildIndex) { Queue(sNames[sceneBuildIndex]); }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return Queue(sceneName); }

        static AsyncOperation Queue(string sceneName)
        {
            var op = new AsyncOperation();
            sPending.Add(new KeyValuePair<string, AsyncOperation>(sceneName, op));
            return op;
        }

        static void LoadPending()
        {
            foreach (var load in sPending.ToArray())
            {
                if (!load.Value.allowSceneActivation)
                {
                    load.Value.m_progress = 0.9f;
                    continue;
                }
                sPending.Remove(load);
                if (!sNames.Contains(load.Key)) sNames.Add(load.Key);
                EngineLoop.DestroySceneObjects();
                sActive = new Scene { name = load.Key, buildIndex = sNames.IndexOf(load.Key) };
                sceneLoaded?.Invoke(sActive, LoadSceneMode.Single);
                EngineLoop.SendToAll("OnLevelWasLoaded", sActive.buildIndex);
                load.Value.Complete();
            }
        }

        internal static void Reset()
        {
            sPending.Clear();
            sActive = new Scene { name = "", buildIndex = 0 };
        }
    }
}
