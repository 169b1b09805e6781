using System;
using Acme.Extensions;
using Acme.Gui.Abstractions;
using Survival.Models;
using Survival.Widgets.UI.Button;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.UIView
{
	/// <summary>
	/// Popup for changing the nickname, with close, accept and cancel buttons and a single input
	/// field.
	/// </summary>
	public class ChangeNamePopup : AbstractWindowPrefab
	{
		[SerializeField]
		private UISimpleButton _close;

		[SerializeField]
		private UISimpleButton _accept;

		[SerializeField]
		private UISimpleButton _cancel;

		[SerializeField]
		private InputField _inputField;

		private string _alphaNumeric;

		private string _notNumber;

		/// <summary>
		/// Two previous values are kept: _mainPrevNick is the nick passed to Listen, and _prevNick
		/// follows the field as it is edited.
		/// </summary>
		private string _prevNick;

		private string _mainPrevNick;

		public override void Unlisten()
		{
		}

		/// <summary>
		/// onAccept receives the edited nick as a string, while close and cancel take no value.
		/// </summary>
		public void Listen(Action onClose, Action<string> onAccept, Action onCancel, string nick)
		{
		}

		/// <summary>
		/// CheckName runs on each edit and CheckNameEndEdit runs when editing finishes, so a check
		/// can be split between the two.
		/// </summary>
		private void CheckName(string nick)
		{
		}

		private void CheckNameEndEdit(string nick)
		{
		}

		[Zenject.Inject] private Survival.Controllers.PlayerManager _overflow;

		/// <summary>
		/// The popup's background and buttons (the cancel is the background's), the accept handing on
		/// the name typed, the input, the player's data, the close sound and the name's applying.
		/// </summary>
		public UISimpleButton Background => _cancel;

		public UISimpleButton CloseButton => _close;

		public ChangeNamePopup AcceptButton => this;

		public IDisposable OnClick(Action<string> onAccept) => _accept.OnClick(() => onAccept(_inputField.text));

		public InputField Input => _inputField;

		public Survival.Controllers.PlayerManager Overflow => _overflow;

		public Survival.Windows.WindowSound Audio { get; } = new Survival.Windows.WindowSound();

		/// <summary>
		/// The name applied is shown as the sequence plays; it completes as the play's end is called.
		/// </summary>
		public IDisposable NameApplySeqeuence(Action<Action> play)
		{
			var sequence = DG.Tweening.DOTween.Sequence();
			play(() => sequence.Kill(true));
			return System.Reactive.Disposables.Disposable.Create(() => sequence.Kill());
		}
	}
}
