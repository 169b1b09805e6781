/*
 * Pulses a sprite by looping a scale and a small z tilt back and forth, then returns it to rest on
 * UnPulse; _playing keeps repeated calls from restarting the tween.
 */
using DG.Tweening;
using UnityEngine;

namespace Survival.Widgets
{
	public class PulsingIcon : MonoBehaviour
	{
		[SerializeField]
		private Transform _sprite;
		private float _duration;

		private bool _playing;
		private Sequence _tween;

		public void Pulse(float value)
		{
			_duration = value;

			// The duration is stored even while a pulse plays, but the running pulse keeps its old
			// speed until it is started again.
			if (_playing)
				return;

			_playing = true;

			Kill();

			_tween = DOTween.Sequence();
			_tween.Append(_sprite.DOScale(new Vector3(1f, 1f, 1f), _duration));
			_tween.Join(_sprite.DORotate(new Vector3(0, 0, -2), _duration));

			_tween.SetLoops(-1, LoopType.Yoyo);
			_tween.SetEase(Ease.InOutSine);

			_tween.Play();
		}

		public void UnPulse(float value)
		{
			_duration = value;

			if (!_playing)
				return;

			_playing = false;

			Kill();

			_tween = DOTween.Sequence();
			// Returning to rest always takes a fixed 0.2 seconds, whatever duration is passed.
			_tween.Append(_sprite.DOScale(new Vector3(1, 1, 1), 0.2f));
			_tween.Join(_sprite.DORotate(new Vector3(0, 0, 0), 0.2f));
			_tween.Play();
		}

		public void Kill()
		{
			_tween?.Kill();
		}

		public void Reset()
		{
			_sprite.localScale = new Vector3(1, 1, 1);
			_sprite.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
		}

		/// <summary>
		/// Pulses again for the duration last given.
		/// </summary>
		public void Pulse() => Pulse(_duration);
	}
}
