/*
 * Adds a lock animation to the opening. The lock top rotates at once. The fill line starts one
 * second before the wait ends, and its per-frame updates stop 0.15 s before the end.
 */
using DefaultNamespace.Noise.Helper;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

namespace Other
{
	public class OpeningWithLock : Opening
	{
		[SerializeField] private float _timeLockRotate;
		[SerializeField] private Vector3 _angleLockRotate;
		[SerializeField] private FillLine _fillLine;

		private bool _isShowLine ;
		private float _lineTime, _startLineTime;
		
		[SerializeField] private Transform _lockTop;
		
		protected override void ShowAnimation()
		{
			ShowLock();
			// With _waitTime 2, the line starts at 1 s and stops at 1.85 s.
			Invoke(nameof(ShowLine), _waitTime-1);
			Invoke(nameof(OnEndAnimation),_waitTime-.15f);
		}

		private void Update()
		{
			if(_isShowLine)
				ShowLine();
		}

		private void ShowLine()
		{
			if(!_isShowLine)
			{
				_fillLine.SetAngle(90f);
				_startLineTime = Time.time;
				_isShowLine = true;
			}
			// The angle falls from 90 to 0 over one second. Stopping after 0.85 s leaves it at
			// 13.5.
			float ang = Mathf.Lerp(90, 0, Time.time - _startLineTime);
			_fillLine.SetAngle(ang);
		}

		private void ShowLock()
		{
			_lockTop.DORotate(_angleLockRotate, _timeLockRotate);
		}

		private void OnEndAnimation()
		{
			// Update stops driving the line, so its last angle stays.
			_isShowLine = false;
		}
		
	}
}
