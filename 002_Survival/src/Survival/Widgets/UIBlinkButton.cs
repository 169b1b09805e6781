/*
 * Drives the button's Animator through its Enable and Disable triggers and logs a warning instead
 * of throwing if that fails.
 */
using System;
using UnityEngine;
using Survival.Widgets.UI.Button;

namespace Survival.Widgets
{
	[RequireComponent(typeof(UISimpleButton))]
	public class UIBlinkButton : UISimpleButton
	{
		private Animator _animator;
		
		private void Awake()
		{
			_animator = GetComponent<Animator>();
		}

		public void Blink()
		{
			try
			{
				// Blink switches the Animator on first; Off leaves it enabled.
				_animator.enabled = true;
				_animator.SetTrigger("Enable");
			}
			catch (Exception e)
			{
				Debug.LogWarning(e.Message);
			}
		}

		public void Off()
		{
			try
			{
				_animator.SetTrigger("Disable");
			}
			catch (Exception e)
			{
				Debug.LogWarning(e.Message);
			}
		}
	}
}
