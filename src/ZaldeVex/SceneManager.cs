/*
 * Starts scene loads by instantiating a transition prefab from Resources, handing it the target
 * scene and waiting for its finish event. A flag blocks a second load until that event clears it.
 */
using System;
using UnityEngine;

namespace ZaldeVex
{
	public class SceneManager
	{
		private string defaultTransitionPrefab = "Transitions/EmptyTransition";
		private bool m_loading;

		public string TransitionPrefab
		{
			get { return defaultTransitionPrefab; }
			set
			{
				if (String.IsNullOrEmpty(value))
					Debug.LogWarning("Transition prefab must not be null or empty. Keeping previous transition.");
				else
					defaultTransitionPrefab = value;

			}
		}

		public bool Loading { get { return m_loading; } }

		public void LoadScene(BaseScene scene, TransitionType transitionType)
		{
			String prefabPath;
			// BlackFade and WhiteFade map to fixed prefab paths; any other type uses the current
			// default path.
			switch (transitionType)
			{
				case TransitionType.BlackFade:
					prefabPath = "Transitions/BlackFadeTransition";
					break;
				case TransitionType.WhiteFade:
					prefabPath = "Transitions/WhiteFadeTransition";
					break;
				default:
					prefabPath = defaultTransitionPrefab;
					break;
			}

			LoadScene(scene, prefabPath);
		}

		public void LoadScene(BaseScene scene, String transitionPrefab)
		{
			// Only one load may run at a time; the flag is set at the end of this method and
			// cleared in OnTransitionFinish.
			if (m_loading)
				throw new ArgumentException("load scene repeat.");

			if (String.IsNullOrEmpty(transitionPrefab))
			{
				Debug.LogWarning("given transition prefab must not be null or empty.");
				transitionPrefab = defaultTransitionPrefab;
			}

            GameObject obj = (GameObject)Resources.Load(transitionPrefab);
			if (obj == null)
				throw new ArgumentException("no transition prefab found at path " + transitionPrefab);

			GameObject objInst = GameObject.Instantiate(obj);
			Transition transition = objInst.GetComponent<Transition>();
			if (transition == null)
				throw new ArgumentException("no transition found at prefab " + transitionPrefab);

            // The flag is set only after every check passes, so a thrown exception leaves the
            // manager free for another load.
            transition.m_scene = scene;
			transition.OnTransFinish += OnTransitionFinish;
			m_loading = true;
		}

		protected void OnTransitionFinish(Transition transition)
		{
			// Unsubscribing keeps this manager from being called again by the same transition.
			transition.OnTransFinish -= OnTransitionFinish;
			transition = null;

			m_loading = false;
		}
	}

}
