/*
 * Static helpers for transition timing and sizing.
 */
using System;
using UnityEngine;

namespace ZaldeVex
{
	public class TransitionUtils
	{
		public static float SmoothProgress(float startOffset, float duration, float time)
		{

			return Mathf.SmoothStep(0, 1, Progress(startOffset, duration, time));
		}

		public static float Progress(float startOffset, float duration, float time)
		{
			// Clamps elapsed time into [0, duration], then normalises it: start 0, duration 2 and
			// time 3 give 1; time 0.5 gives 0.25.
			return Mathf.Clamp(time - startOffset, 0, duration) / duration;
		}

		public static int ToAbsoluteSize(float value, int maxSize)
		{
			// Values up to 1 are fractions of maxSize: 0.5 with 800 gives 400, while 1200 clamps
			// to 800.
			if (value <= 1)
				value = maxSize * value;

			return (int)Mathf.Clamp(Mathf.Floor(value), 0, maxSize);
		}
	}
}
