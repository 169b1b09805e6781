/*
 * Window prefab for one story step: a header, text, an icon, and the next, continue and close
 * buttons. Listen sends both next and continue to the same callback. Refresh shows next on earlier
 * steps and continue on the last one. Show raises onTransitionFinish right after the base show,
 * and the manager fills the window's content from that event.
 */
using Acme.Gui.Abstractions;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Stories.Views
{
	public class StorieWindowView : AbstractWindowPrefab
	{
		[SerializeField] private Text _header;
		[SerializeField] private Text _text;
		[SerializeField] private Image _icon;
		[SerializeField] private UISimpleButton _close;
		[SerializeField] private UISimpleButton _next;
		[SerializeField] private UISimpleButton _continue;

		/// <summary>
		/// Fired when the window has finished coming on screen.
		/// </summary>
		public UnityEngine.Events.UnityEvent onTransitionFinish = new UnityEngine.Events.UnityEvent();

		public void Listen(System.Action onNext, System.Action onClose)
		{
			_next.onPointerUp.AddListener(() => onNext());
			_continue.onPointerUp.AddListener(() => onNext());
			_close.onPointerUp.AddListener(() => onClose());
		}

		public override void Show(System.Action listen)
		{
			base.Show(listen);
			// Listeners run only after base.Show has returned, so the window is up when its text
			// is set.
			onTransitionFinish.Invoke();
		}

		public override void Unlisten()
		{
			_next.onPointerUp.RemoveAllListeners();
			_close.onPointerUp.RemoveAllListeners();
			_continue.onPointerUp.RemoveAllListeners();
		}

		public void Refresh(string header, string text, string icon, bool isLast)
		{
			_header.text = header;
			_text.text = text;
			// The icon string is a path under a Resources folder, loaded each time a step is
			// shown.
			_icon.sprite = Resources.Load<Sprite>(icon);
			_next.gameObject.SetActive(!isLast);
			_continue.gameObject.SetActive(isLast);
		}
	}
}
