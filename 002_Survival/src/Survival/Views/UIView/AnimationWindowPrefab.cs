/*
 * Abstract window base that keeps an Animator, a completion callback and a hide end time. In these
 * bodies Show and Hide do nothing, GetTime returns zero and the wait coroutine returns null.
 */
using System.Collections;
using Acme.Extensions;
using Acme.Gui.Abstractions;
using System;
using UnityEngine;

namespace Survival.Views.UIView
{
	public abstract class AnimationWindowPrefab : AbstractWindowPrefab
	{
		[SerializeField]
		private Animator _windowAnimator;

		private Action _onComplete;

		private float _endHideTime;

		public override void Show(Action listen)
		{
		}

		public override void Hide(Action onComplete)
		{
		}

		private float GetTime(string animation)
		{
			return default(float);
		}

		private IEnumerator OnWaitAnimationEndHide()
		{
			return null;
		}

		private void OnEndHide()
		{
		}
	}
}
