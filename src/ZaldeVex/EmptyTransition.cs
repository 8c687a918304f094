/*
 * Transition whose Process returns false at once, so it never animates.
 */
using UnityEngine;

namespace ZaldeVex
{
	public class EmptyTransition : Transition
	{
		protected override bool Process(float elapsedTime)
		{
			return false;
		}
	}
}
