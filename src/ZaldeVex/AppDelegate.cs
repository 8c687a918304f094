/*
 * Application lifecycle hooks with virtual methods for subclasses. On launch it builds the start
 * scene by reflection and hands it to the Director.
 */
using System.Reflection;
using System;
using UnityEngine;

namespace ZaldeVex
{
	public class AppDelegate
	{
		public AppDelegate ()
		{
		}

		public virtual bool ApplicationDidFinishLaunching ()
		{
            Debug.LogFormat("Start Scene is {0}", Main.sStartSceneName);
            // The scene class must be in namespace ZaldeVex; Type.GetType with no assembly name
            // searches only the calling assembly and mscorlib, and a miss returns null.
            string typeName = "ZaldeVex." + Main.sStartSceneName;
            Type type = System.Type.GetType(typeName);
            var obj = type.Assembly.CreateInstance(typeName);
            // The "as" cast yields null if the created object is not a BaseScene.
            Director.Instance.ReplaceScene(obj as BaseScene);
            return true;
		}

		public virtual void ApplicationDidEnterBackground ()
		{
		}

		public virtual void ApplicationWillEnterForeground ()
		{
		}
	}
}
