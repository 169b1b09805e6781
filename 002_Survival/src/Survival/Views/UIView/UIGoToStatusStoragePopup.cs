using System;

using DG.Tweening;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Views.UIView
{
    /// <summary>
    /// Sliding prompt whose button caption is also set through Refresh. The header, description and
    /// button label are supplied by the caller.
    /// </summary>
    public class UIGoToStatusStoragePopup : SlidingWindowPrefab
    {
		[SerializeField]
		private Text _header;
		[SerializeField]
		private Text _description;
		[SerializeField]
		private UISimpleButton _okButton;
		[SerializeField]
		private UISimpleButton _closeButton;
		[SerializeField]
		private Text _buttonText;

		public void Listen(Action onOk, Action onClose)
		{
		}

		public override void Unlisten()
		{
        }

		public void Refresh(string header, string description, string button)
		{
		}
	}
}
