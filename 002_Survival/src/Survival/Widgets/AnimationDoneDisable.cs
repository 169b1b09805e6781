/*
 * Hides its game object once an animation event calls OnAnimationDone.
 */
using UnityEngine;

namespace Survival.Widgets
{
	public class AnimationDoneDisable : MonoBehaviour
	{
		public void OnAnimationDone()
		{
			gameObject.SetActive(false);
		}
	}
}
