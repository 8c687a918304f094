/*
 * Runs a single shared game director that owns the app delegate, the scene manager, the event
 * dispatcher and the running and pending scenes. Create builds those helpers, Update and OnGUI
 * pass frame calls to the running scene, and Destroy tears the running scene down and drops every
 * reference. The first ReplaceScene call installs its scene at once. Later calls record the scene
 * as pending and hand it to the scene manager. ReplaceSceneImmediate then swaps the running scene
 * and clears the pending slot.
 */
using UnityEngine;

using System;
using UnionAssets.FLE;

namespace ZaldeVex
{
    /// <summary>
    /// 游戏总管
    /// </summary>
    public class Director
    {
        #region 游戏初始化

        /// <summary>
        /// 游戏配置
        /// </summary>
        public class GameSettings
        {

        }

        /// <summary>
        /// Created in Create and set to null in Destroy, so EventDispatcher returns null before
        /// Create and after Destroy.
        /// </summary>
        protected EventDispatcherBase m_eventDispatcher;

        #endregion

        #region 对象维护

        // 单例实例
        private static Director m_Instance = new Director();
        /// <summary>
        /// The static initializer builds this object once, and Destroy only clears its fields, so a
        /// later Create reuses the same instance.
        /// </summary>
        public static Director Instance
        {
            get
            {
                return m_Instance;
            }
        }

        // 应用代理
        private AppDelegate m_app;

        public EventDispatcherBase EventDispatcher
        {
            get
            {
                return m_eventDispatcher;
            }
        }

        // 当前场景
        private BaseScene m_runningScene;
        public BaseScene RunningScene
        {
            get
            {
                return m_runningScene;
            }
        }

        // 下一个场景
        private BaseScene m_nextScene;

        // 场景管理器
        private SceneManager m_sceneMgr;

        /// <summary>
        /// 是否正在加载
        /// </summary>
        public bool IsLoading
        {
            get
            {
                // Reports false when there is no scene manager, so before Create, Update still
                // ticks the running scene.
                return m_sceneMgr != null && m_sceneMgr.Loading;
            }
        }
        #endregion

        #region 事件消息
        public static string EVENT_NET_CONNECTED = "net_connected";
        public static string EVENT_NET_DISCONNECTED = "net_disconnected";
        #endregion

        #region 游戏初始化

        /// <summary>
        /// 构建游戏内容
        /// </summary>
        public void Create()
        {
            // 创建应用代理
            m_app = new AppDelegate();

            // 场景管理器
            m_sceneMgr = new SceneManager();

            // event 
            m_eventDispatcher = new EventDispatcherBase();
        }

        /// <summary>
        /// 释放游戏内容
        /// </summary>
        public void Destroy()
        {
            //销毁当前场景
            if (m_runningScene != null)
            {
                // The running scene gets OnDestory before the references are dropped, so it can
                // release its own resources first.
                m_runningScene.OnDestory();
            }

            m_runningScene = null;
            m_nextScene = null;
            m_eventDispatcher = null;

            m_app = null;

            // 场景管理器
            m_sceneMgr = null;

            // Forces a collection right after the references are cleared.
            GC.Collect();
        }
        #endregion

        #region 生命周期周期函数

        //更新当前状态
        public void Update(float interval)
        {

            // While the scene manager reports loading, the running scene is not ticked, so the
            // outgoing scene does not advance during a transition.
            if (m_runningScene != null && !IsLoading)
            {
                m_runningScene.Update(interval);
            }
        }

        public void OnGUI()
        {
            if (m_runningScene != null)
            {
                m_runningScene.OnGUI();
            }
        }

        //启动完成时触发
        public void OnApplicationDidFinishLaunching()
        {
            if (m_app != null)
            {
                m_app.ApplicationDidFinishLaunching();
            }
        }

        //当状态暂停时触发
        public void OnApplicationPause()
        {
            if (m_app != null)
            {
                m_app.ApplicationDidEnterBackground();
            }
        }
        #endregion

        #region 场景管理
        /// <summary>
        /// 替换场景
        /// </summary>
        /// <param name="scene">不进行转场切换的方式替换到新场景</param>
        public void ReplaceScene(BaseScene scene)
        {
            ReplaceScene(scene, TransitionType.Null);
        }

        /// <summary>
        /// 替换场景
        /// </summary>
        /// <param name="scene">进行转场切换的方式替换到新场景</param>
        public void ReplaceScene(BaseScene scene, TransitionType type)
        {
            // For the first scene there is nothing to transition from, so the type is ignored and
            // the scene is created and told its enter transition is done within this call.
            if (m_runningScene == null)
            {
                ReplaceSceneImmediate(scene);
                scene.OnEnterTransitionDidFinish();
                return;
            }

            if (scene == null || scene == m_runningScene)
            {
                Debug.LogWarning("Replace scene fail!" + (scene != null ? scene.Name() : "null") + type.ToString());
                return;
            }

            // Only one scene may be pending, so a request for a different scene while one waits is
            // dropped with a warning. Repeating the pending scene passes this check.
            if (m_nextScene != null && m_nextScene != scene)
            {
                Debug.LogWarning("Replace scene fail!" + scene.Name() + type.ToString());
                return;
            }

            // This dereferences m_sceneMgr, so Create must have run before any replacement after
            // the first.
            if (m_sceneMgr.Loading == true)
            {
                Debug.LogWarning("Replace scene fail!" + scene.Name() + type.ToString());
                return;
            }

            // The pending scene stays recorded until ReplaceSceneImmediate is called with this
            // same scene, which clears it.
            m_nextScene = scene;

            //这里用户可以实现自己的切换场景逻辑
            m_sceneMgr.LoadScene(scene, type);
        }

        /// <summary>
        /// Silently ignores null, the running scene, and any scene other than the pending one. It
        /// is also called from Transition once the new level has loaded.
        /// </summary>
        public void ReplaceSceneImmediate(BaseScene scene)
        {
            if (scene == null || scene == m_runningScene)
            {
                return;
            }

            if (m_nextScene != null && m_nextScene != scene)
            {
                return;
            }

            if (m_runningScene != null)
            {
                // The old scene is destroyed, Unity is asked to unload assets no longer
                // referenced, and a collection is forced before the new scene is created.
                m_runningScene.OnDestory();
                m_runningScene = null;
                Resources.UnloadUnusedAssets();
                System.GC.Collect();
            }

            // OnCreate runs before the scene becomes RunningScene, so RunningScene does not yet
            // return this scene while OnCreate runs.
            scene.OnCreate();
            m_runningScene = scene;
            m_nextScene = null;
        }
        #endregion
    }
}
