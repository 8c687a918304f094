using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;



namespace ZaldeVex
{
    /// <summary>
    /// Subclasses supply Type and Name; every logging hook calls Name(), so it must return a usable
    /// value from creation onward.
    /// </summary>
    public abstract class BaseScene
    {

        public BaseScene()
        {


        }

        public abstract SceneType Type();


        /// <summary>
        /// 1.Call the onCreate method when the scene is created.
        /// Remember override should call base.OnCreate;
        /// </summary>
        public virtual void OnCreate()
        {
            
            // Name() runs the subclass override here; a null result concatenates as empty, so the
            // line reads "::OnCreate".
            Debug.Log(Name() + "::" + "OnCreate");
        }
        /// <summary>
        /// 1.call the onDestory method when the scene is destoryed.
        /// Remember override should call base.OnDestory;
        /// </summary>
        public virtual void OnDestory()
        {
            // An override that skips the base call loses only this log line, since the base does
            // nothing else.
            Debug.Log(Name() + "::" + "OnDestory");
        }
        /// <summary>
        /// 调用updata方法
        /// Remember override should call base.OnUpdate;
        /// </summary>
        public virtual void Update(float interval)
        {
        }

        /// <summary>
        /// Remember override should call base.OnGUI;
        /// </summary>
        public virtual void OnGUI()
        {

        }

        /// <summary>
        /// 4.call the onEnterTransitionDidFinish method when switch  finished.
        /// Warn:  overrides the function should be public.
        /// </summary>
        public virtual void OnEnterTransitionDidFinish()
        {
           
            Debug.Log(Name() + " onEnterTransitionDidFinish()");
        }
        /// <summary>
        /// 2.Call the OnExitTransitionDidStart method when the scene is About to be destroyed.
        /// warn:  override the function should be public.
        /// </summary>
        public virtual void OnExitTransitionDidStart()
        {
            Debug.Log(Name() + " onExitTransitionDidStart()");
        }
        public abstract string Name();
    }
}
