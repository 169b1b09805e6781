/*
 * Spins the selection circle a full turn about y every _duration seconds and pulses its scale
 * between _scale and 5% larger along the curve, restarting both on each enable.
 */
using DG.Tweening;

using UnityEngine;

namespace Survival.Widgets
{
	public class MapSelectionCircle : MonoBehaviour
	{
		[SerializeField]
		private AnimationCurve _animation;
		[SerializeField]
		private float _duration;
		[SerializeField]
		private float _scale;

		public void OnEnable()
		{
			transform.DOKill();

			transform.localScale = new Vector3(_scale, _scale, _scale);

			transform.DORotate(new Vector3(0, 360, 0), _duration)
				.SetRelative()
				.SetEase(Ease.Linear)
				.SetLoops(-1, LoopType.Incremental);

			transform.DOScale(new Vector3(_scale * 1.05f, _scale * 1.05f, _scale * 1.05f), _duration)
				.SetEase(_animation)
				.SetLoops(-1, LoopType.Yoyo);
		}
	}
}
