/*
 * Tweens the water's position; a new Move or Stop kills the running tween, leaving the water where
 * it is.
 */
using DG.Tweening;
using UnityEngine;

namespace Other
{
	public class WaterMove : MonoBehaviour
	{
		[SerializeField]
		private GameObject _water;

		public void Move(Vector3 to, float time)
		{
			_water.transform.DOKill();
			_water.transform.DOMove(to, time);
		}

		public void Stop()
		{
			_water.transform.DOKill();
		}
	}
}
