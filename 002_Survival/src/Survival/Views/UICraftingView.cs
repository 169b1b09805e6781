/*
 * Crafting window with a main and a secondary container, switched on by AttachFirst and
 * AttachSecond and off by Detach or Unlisten. It also exposes its iron and margin-screen buttons.
 * When it wakes, it publishes its toast button through the Toast signal.
 */
using System;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using DG.Tweening;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views
{
	public class UICraftingView : AbstractWindowPrefab
	{
		[SerializeField] private UISimpleButton _close;
		
		[SerializeField] private Transform _main;
		[SerializeField] private Transform _secondary;

		public void Listen(Action onClose)
		{
			_close.OnClick(onClose);
		}

		public override void Unlisten()
		{
			_main.gameObject.SetActive(false);
			_secondary.gameObject.SetActive(false);
		}
		
		public void AttachFirst(IPanel panel)
		{
			_main.gameObject.SetActive(true);
		}
		
		public void AttachSecond(IPanel panel)
		{
			_secondary.gameObject.SetActive(true);
		}
		
		public void Detach(IPanel panel)
		{
			// Compares object identity, so only the container that is the panel's own Container is
			// switched off; a panel whose Container is neither of these changes nothing.
			if (ReferenceEquals(_main, panel.Container))
				_main.gameObject.SetActive(false);
			
			if (ReferenceEquals(_secondary, panel.Container))
				_secondary.gameObject.SetActive(false);
		}

		[SerializeField] private UISimpleButton _toast;
		[SerializeField] private UISimpleButton _iron;
		[SerializeField] private UISimpleButton _marginScreen;

		public UISimpleButton Iron => _iron;

		public UISimpleButton MarginScreen => _marginScreen;

		/// <summary>
		/// The toast over the advanced shop tab: its value is the view's toast once the view wakes.
		/// </summary>
		public ToastSignal Toast { get; } = new ToastSignal();

		public class ToastSignal : Survival.Signals.Signal<UISimpleButton>
		{
		}

		/// <summary>
		/// Sends the serialized toast button through the signal once per view instance, when Unity
		/// wakes it.
		/// </summary>
		private void Awake() => Toast.Invoke(_toast);

		/// <summary>
		/// A toast closes on its own click.
		/// </summary>
		public void Listen(UISimpleButton toast) => toast.Listen(toast.Hide);
	}
}
