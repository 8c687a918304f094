/*
 * Base component for animated scene changes. On Start it runs a coroutine that plays an
 * out-animation and loads the target scene by name. It then waits until OnLevelWasLoaded has
 * swapped the Director's running scene, plays an in-animation, notifies OnTransFinish and destroys
 * itself. Subclasses supply Process, which returns true while animating, and may override Prepare
 * and the loading steps. The state field links the coroutine to the level-loaded callback.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace ZaldeVex
{
    /// <summary>
    /// 场景转场
    /// </summary>
    public abstract class Transition : MonoBehaviour
    {
        public delegate void TransFinish(Transition transition);
        public TransFinish OnTransFinish;
        [HideInInspector]
        public BaseScene m_scene;
        /// <summary>
        /// Moves from Out to Hold to In. Only Hold lets OnLevelWasLoaded swap scenes, and only In
        /// releases the wait loop.
        /// </summary>
        protected TransitionState m_state = TransitionState.Out;   // 当前状态
        public bool m_loadAsync = true;

        private void Start()
        {
            StartCoroutine(DoTransition());
        }

        protected virtual IEnumerator DoTransition()
        {
            // 1. Trans out
            m_state = TransitionState.Out;
            Director.Instance.RunningScene.OnExitTransitionDidStart();
            Prepare();
            float time = 0f;
            // Process gets the seconds elapsed since this phase began, starting at 0. At 60 fps
            // its second call gets about 0.0167, and the phase ends when it returns false.
            while (this.Process(time))
            {
                time += Time.deltaTime;
                yield return 0;
            }

            yield return 0;

            // 2. Load scene
            m_state = TransitionState.Hold;

            // Survives the upcoming scene load, which would otherwise destroy this object and stop
            // the coroutine.
            DontDestroyOnLoad(gameObject);

            yield return 0;

            IEnumerator loadScene = this.DoLoadScene();
            // Steps DoLoadScene by hand and yields each value it produces, so Unity still waits on
            // a yielded AsyncOperation.
            while (loadScene.MoveNext())
            {
                yield return loadScene.Current;
            }

            // 等待场景初始化
            do
            {
                // Polls every 0.1 seconds, at least once, until OnLevelWasLoaded sets In.
                yield return new WaitForSeconds(0.1f);
            }
            while (m_state != TransitionState.In);

            // 3. Trans in
            Prepare();
            time = 0f;
            while (Process(time))
            {
                time += Time.deltaTime;
                yield return 0;
            }

            yield return 0;

            m_scene.OnEnterTransitionDidFinish();
            // OnTransFinish must be assigned before this point, because Invoke is called on it
            // directly.
            OnTransFinish.Invoke(this);
            Destroy(gameObject);
        }

        /// <summary>
        /// Unity message sent after a level loads. Outside Hold it does nothing, so loads not
        /// caused by this transition are ignored.
        /// </summary>
        private void OnLevelWasLoaded()
        {
            if (m_state != TransitionState.Hold)
            {
                return;
            }

            Director.Instance.ReplaceSceneImmediate(m_scene);
            m_state = TransitionState.In;
        }

        protected virtual IEnumerator DoLoadScene()
        {
            yield return this.LoadScene();
        }

        protected virtual YieldInstruction LoadScene()
        {
            if (m_loadAsync)
            {
                // The AsyncOperation is a YieldInstruction, so yielding it waits until the load
                // completes. The synchronous path returns null, which yields a single frame.
                return UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(m_scene.Name());
            }

            UnityEngine.SceneManagement.SceneManager.LoadScene(m_scene.Name());
            return null;
        }

        protected virtual void Prepare()
        { }

        protected abstract bool Process(float elapsedTime);
    }
}
