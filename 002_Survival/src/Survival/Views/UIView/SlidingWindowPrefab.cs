using System;
using Acme.Gui.Abstractions;
using Survival.Models;
using Survival.Widgets.UI;
using Survival.Widgets.UI.Button;
using UnityEngine;

namespace Survival.Views.UIView
{
	/// <summary>
	/// Base for windows that slide in. EndTutorWindow and PurchaseDonePopup derive from it and
	/// inherit its Show and Unlisten.
	/// </summary>
	public class SlidingWindowPrefab : AbstractWindowPrefab
	{
		[SerializeField]
		protected UIWindowAnimator _animator;

		/// <summary>
		/// Overridden here and again in EndTutorWindow and PurchaseDonePopup, so those overrides
		/// are expected to chain to this one.
		/// </summary>
		public override void Unlisten()
		{
			_animator.RemoveAllListeners();
			base.Unlisten();
		}

		/// <summary>
		/// Overrides the base Show and has a private SetCurrentCanvas helper, so a derived window
		/// can override Show but should not skip the canvas step.
		/// </summary>
		public override void Show(Action listen)
		{
			SetCurrentCanvas();
			base.Show(listen);
		}

		private void SetCurrentCanvas()
		{
		}

		/// <summary>
		/// Turns the window off at once.
		/// </summary>
		protected void Deactivate()
		{
			gameObject.SetActive(false);
		}

		/// <summary>
		/// Slides the window back out.
		/// </summary>
		public void Return()
		{
			Hide();
		}
	}
}
