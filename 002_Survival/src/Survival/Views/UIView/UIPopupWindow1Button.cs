/*
 * A popup with a header, a message, and close and ok buttons that each run their callback and then
 * hide it. Show scales it down on narrow screens before starting the show animation. Open fills
 * the texts from WindowData, wires the callbacks and activates the object. TextParameters joins a
 * key and its values into one string.
 */
namespace Survival.Views.UIView
{
	using System;
	using Acme.Gui.Abstractions;
	using Survival.Game.Audio;
	using Survival.Widgets.UI.Button;
	using UnityEngine;
	using UnityEngine.UI;

	public class UIPopupWindow1Button : SlidingWindowPrefab
	{
		private readonly int _show = Animator.StringToHash("Show");

		[SerializeField]
		private UISimpleButton _close;

		[SerializeField]
		private UISimpleButton _ok;

		[SerializeField]
		private Text _header;

		[SerializeField]
		protected Text enj;

		private void Start()
		{
			ToControl();
		}

		protected virtual void ToControl()
		{
			
		}

		/// <summary>
		/// Before wiring, this clears the Listener of the first ClickableButton found in the
		/// popup's children, if there is one. Each button's callback runs before Hide.
		/// </summary>
		public void Listen(Action onClose, Action onOk)
		{
			_close.Listen(CommonAudio.PlayClose, delegate
			{
				onClose?.Invoke();
				Hide();
			});
			var button = gameObject.GetComponentInChildren<Acme.Scene.ClickableButton>();
			if (button != null)
				button.Listener = null;
				
			_ok.Listen(CommonAudio.PlayClick, delegate
			{
				onOk?.Invoke();
				Hide();
			});
		}
		
		public override void Unlisten()
		{
			_close.Unlisten();
			_ok.Unlisten();
			_animator.RemoveAllListeners();
			Deactivate();
		}
		
		/// <summary>
		/// Returns at once if the popup is already active. Below 720 wide, the scale moves from (1,
		/// 0.8) toward (0.88, 0.66) as the width falls to 421. Width 570 gives diff 150, t =
		/// 150/299 ≈ 0.5 and a scale of about (0.94, 0.73); widths at or below 421 clamp to the
		/// minimum. GetComponentInParent starts at this object, so it scales the popup's own
		/// RectTransform.
		/// </summary>
		public void Show()
		{
			if (gameObject.activeSelf)
			{
				return;
			}
			
			RectTransform componentInParent = GetComponentInParent<RectTransform>();

			// Get current RectTransform dimensions
			var width = componentInParent.rect.width;
			if (width < 720f)
			{
				// Calculate the difference from the target value and scale accordingly
				var maxScale = new Vector2(1, 0.8f);
				var minScale = new Vector2(0.88f, 0.66f);
						
				var diff = 720f - width;
				var maxDiff = 720f - 421;
						
				if (diff > maxDiff) diff = maxDiff;

				GetComponentInParent<RectTransform>().localScale = Vector2.Lerp(maxScale, minScale, diff / maxDiff);
			}
			_animator.Listen(_show);
		}
		
		public void SetHeader(string text)
		{
			_header.text = text;
		}
		
		public void SetDescription(string text)
		{
			enj.text = text;
		}

		/// <summary>
		/// The texts the popup shows when it opens: header, message, close and ok buttons.
		/// </summary>
		public PopupWindowData WindowData { get; } = new PopupWindowData();

		public bool isOpen => gameObject.activeSelf;

		/// <summary>
		/// Shows the popup with its texts; each button hands the popup to its callback.
		/// </summary>
		public void Open(Action<UIPopupWindow1Button> onClose, Action<UIPopupWindow1Button> onOk)
		{
			Listen(() => onClose?.Invoke(this), () => onOk?.Invoke(this));
			SetHeader(WindowData.TextData1?.ToString());
			SetDescription(WindowData.TextData2?.ToString());
			gameObject.SetActive(true);
		}
	}

	public class PopupWindowData
	{
		public TextParameters TextData1;
		public TextParameters TextData2;
		public TextParameters TextData3;
		public TextParameters TextData4;
	}

	/// <summary>
	/// A text by its localization key, with the values it shows.
	/// </summary>
	public class TextParameters
	{
		public string Key;
		public string[] Parameters;

		public static TextParameters Create(string key, object context) => new TextParameters { Key = key, Parameters = new string[0] };

		public static TextParameters CreateParametrized(string key, string[] parameters) => new TextParameters { Key = key, Parameters = parameters };

		/// <summary>
		/// Parameters {"1", "2"} give "key 1 2". Create's empty array gives the key alone, and null
		/// Parameters throws.
		/// </summary>
		public override string ToString() => Parameters.Length == 0 ? Key : Key + " " + string.Join(" ", Parameters);
	}
}
