using UnityEngine;

namespace ZaldeVex
{
	public class FadeTransition : Transition
	{
		public Texture m_overlayTexture;
		public float m_duration = 1;

		private float m_progress;

		private void Awake()
		{
			if (m_overlayTexture == null)
				Debug.LogError("Overlay texture is missing");
		}

		protected override bool Process(float elapsedTime)
		{
			float time = elapsedTime;
			// In the In state (the fade back in after the load) time runs backwards, so alpha falls
			// from 1 to 0; otherwise it rises. With duration 1 and 0.25s elapsed in In: time 0.75,
			// alpha about 0.84.
			if (m_state == TransitionState.In)
				time = m_duration - time;
			m_progress = TransitionUtils.SmoothProgress(0, m_duration, time);
			return (elapsedTime < m_duration);
		}

		public void OnGUI()
		{
			// int.MinValue puts this overlay above every other OnGUI layer.
			GUI.depth = int.MinValue;
			Color old = GUI.color;
			GUI.color = new Color(1, 1, 1, m_progress);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), m_overlayTexture);
			// Restore the colour so later GUI drawing is not tinted by the fade alpha.
			GUI.color = old;
		}
	}
}
