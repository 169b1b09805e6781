/*
 * Makes a cloud drift near a point on the local z axis. On each enable it is placed at a random
 * point within _length of that centre, with a random rotation. It then tweens to a second random
 * point, and from there loops toward a third point while spinning slowly about y.
 */
using DG.Tweening;

using UnityEngine;

namespace Survival.Widgets
{
	public class MapCloud : MonoBehaviour
	{
		[SerializeField]
		private float _length;
		[SerializeField]
		private float _duration;

		private float _zStart = 0;

		public void OnEnable()
		{
			// Kills the tweens left from an earlier enable so they don't stack with the new ones.
			transform.DOKill();

			Vector3 startPosition = new Vector3(0, 0, _zStart);
			startPosition += Random.insideUnitSphere * _length;

			Vector3 endPosition = new Vector3(0, 0, _zStart);
			endPosition += Random.insideUnitSphere * _length;

			Quaternion startRotation = Random.rotation;
			Quaternion endRotation = Random.rotation;

			transform.localPosition = startPosition;
			transform.localRotation = startRotation;

			transform.DOLocalMove(endPosition, _duration)
				.OnComplete(() =>
				{
					startPosition = endPosition;
					endPosition = new Vector3(0, 0, _zStart);
					endPosition += Random.insideUnitSphere * _length;
					transform.DOLocalMove(endPosition, _duration)
						.SetLoops(-1, LoopType.Restart)
						.OnStepComplete(()=>
						{
							// After each loop both captured points move by up to 0.1 in x and z,
							// with y set to zero, and the cloud is placed at the new start.
							float x = startPosition.x + Random.Range(-0.1f, 0.1f);
							float z = startPosition.z + Random.Range(-0.1f, 0.1f);
							startPosition = new Vector3(x, 0, z) + new Vector3(0, 0, _zStart);
							x = endPosition.x + Random.Range(-0.1f, 0.1f);
							z = endPosition.z + Random.Range(-0.1f, 0.1f);
							endPosition = new Vector3(x, 0, z) + new Vector3(0, 0, _zStart);
							transform.localPosition = startPosition;
						});
				})
				.SetEase(Ease.Linear);

			float y = Random.Range(0f, 360f);
			// The spin lasts 5 to 10 times the drift duration; for example, a _duration of 2 gives
			// 10 to 20 seconds per step, and Incremental adds the same turn again on each loop.
			float d = Random.Range(_duration * 5, _duration * 10);
			transform.DORotate(new Vector3(0, y, 0), d)
				.SetLoops(-1, LoopType.Incremental)
				.SetEase(Ease.Linear);
		}
	}
}
