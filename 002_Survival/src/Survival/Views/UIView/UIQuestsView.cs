/*
 * A quests window that hosts a quest panel and a health panel supplied by the caller. AttachMain
 * moves the panel under _main and stretches it to fill. AttachTop centres the health panel under
 * _top at its own size. DetachPanel moves a panel back out to the scene root, and Listen and
 * Unlisten wire the close button.
 */
namespace Survival.Views.UIView
{
	using System;
	using Acme;
	using Acme.Gui.Interfaces;
	using Survival.Game.Audio;
	using Survival.Widgets.UI;
	using Acme.Gui.Abstractions;
	using Survival.Windows.Panels;
	using UnityEngine;

	public class UIQuestsView : AbstractWindowPrefab
	{
		[SerializeField]
		private Survival.Widgets.UI.Button.UISimpleButton _close;

		[SerializeField]
		private Transform _main;

		[SerializeField]
		private Transform _top;

		public void Listen(Action onClose)
		{
			// onClose is called without a null check, so it must not be null.
			_close.Listen(CommonAudio.PlayClose, delegate
			{
				onClose.Invoke();
			});
		}

		public override void Unlisten()
		{
			_close.Unlisten();
		}

		public void AttachMain(IPanel panel)
		{
			Transform transform = panel.GameObject().transform;
			transform.SetParent(this._main);
			// GetComponentInParent starts at the object itself, so this is the panel's own
			// RectTransform when it has one. It is reset to zero size, centred and given unit
			// scale before Stretch.
			RectTransform componentInParent = transform.GetComponentInParent<RectTransform>();
			componentInParent.sizeDelta = new Vector2(0f, 0f);
			componentInParent.pivot = new Vector2(0.5f, 0.5f);
			componentInParent.anchoredPosition = new Vector2(0f, 0f);
			componentInParent.localScale = new Vector2(1f, 1f);
			componentInParent.Stretch();
		}

		public void AttachTop(HealthManager topPanel)
		{
			var transform = topPanel.GameObject().transform;
			transform.SetParent(this._top);
			var componentInParent = transform.GetComponentInParent<RectTransform>();
			componentInParent.pivot = new Vector2(0.5f, 0.5f);
			componentInParent.anchoredPosition = new Vector2(0f, 0f);
			componentInParent.localScale = new Vector2(1f, 1f);
		}

		public void DetachPanel(IPanel panel)
		{
			panel.GameObject().transform.SetParent(null);
		}

		/// <summary>
		/// Where the quest panel goes, the close button (its place and its button), the blocker
		/// behind the window that closes it too, the health panel's place, and whether the view
		/// is still there.
		/// </summary>
		[SerializeField]
		private UnityEngine.UI.Button _blocker;

		public Transform QuestPanel => _main;

		public Transform CloseTransform => _close.transform;

		public UnityEngine.UI.Button CloseButton => _close.Button;

		public UnityEngine.UI.Button Blocker => _blocker;

		public GameObject HealthPanel => _top.gameObject;

		/// <summary>
		/// Unity's overloaded comparison makes this false once the view's object is destroyed.
		/// </summary>
		public bool IsAlive => this != null;
	}
}
