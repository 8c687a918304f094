/*
 * Serves as the MonoBehaviour entry point that keeps one live Main, persists across scene loads
 * and drives the Director. Awake destroys any later duplicate component. Start keeps the screen
 * awake and fixes the frame rate. The first Update lazily creates and launches the Director. After
 * that, Update, OnGUI and pause calls are forwarded to it, and OnDestroy tears it down.
 */
#define UNITY
#define UNITY_ANDROID


using UnityEngine;


namespace ZaldeVex
{
    public class Main : MonoBehaviour
    {
        #region 游戏主对象

        private Director m_gameDirector;

        #endregion

        #region 游戏配置设置

        public static string sStartSceneName = "BoostScene";
        public string mStartSceneName = "BoostScene";

        #endregion

        /// <summary>
        /// Set to 1 by the first Awake and never reset here, so after that instance is gone, a
        /// later Main will still destroy itself.
        /// </summary>
        static int mHasMain = 0;
        void Awake()
        {
            string name = gameObject.name;
            if (mHasMain > 0)
            {
                Debug.LogFormat("Main of {0} destroy itself because there is one existed", name);
                // Destroy(this) removes only this component, so the duplicate GameObject itself
                // stays in the scene.
                Destroy(this);
                return;
            }

            mHasMain = 1;

            // Copies the inspector value into the static field, so the start scene name can be
            // read without a Main reference.
            sStartSceneName = mStartSceneName;

            Debug.LogFormat("This is first main from {0} - {1}", name, mStartSceneName);
        }

        // Use this for initialization
        void Start()
        {
            Debug.Log("Main::Start");
            // Keeps this object alive through scene loads, so the Director keeps getting Update
            // calls while Transition loads new scenes.
            DontDestroyOnLoad(gameObject);

            //强制屏幕常亮
            Screen.sleepTimeout = SleepTimeout.NeverSleep;

            // Unity ignores targetFrameRate while vSync is on, so it is turned off first for the
            // 60 fps cap to apply.
            QualitySettings.vSyncCount = 0;  // VSync must be disabled
            Application.targetFrameRate = 60;
        }
        private void OnDestroy()
        {
            Debug.Log("Main.OnDestroy called");
            //销毁游戏对象
            if (m_gameDirector != null)
            {
                m_gameDirector.Destroy();
            }
        }


        // Update is called once per frame
        void Update()
        {
            // Initialization is deferred to the first frame. InitGame runs in the same call, so
            // that first frame already ticks the Director.
            if (m_gameDirector == null)
            {
                this.InitGame();
            }
            //====================================
            if (m_gameDirector != null)
            {
                // 游戏帧计数
                m_gameDirector.Update(Time.deltaTime);
            }
        }

        void OnGUI()
        {
            if (m_gameDirector != null)
            {
                m_gameDirector.OnGUI();
            }
        }

        void OnApplicationPause()
        {
            if (m_gameDirector != null)
            {
                m_gameDirector.OnApplicationPause();
            }
        }

        void OnApplicationPause(bool isPaused)
        {

        }

        /// <summary>
        /// Create must come first because it builds the app delegate, and launching does nothing
        /// while that delegate is null.
        /// </summary>
        void InitGame()
        {
            // 创建游戏主对象
            m_gameDirector = Director.Instance;

            // create game infomation
            m_gameDirector.Create();

            // application initialization
            m_gameDirector.OnApplicationDidFinishLaunching();
        }
    }
}
