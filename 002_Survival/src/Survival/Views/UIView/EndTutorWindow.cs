/*
 * Tutorial-end window with ok and close buttons that slides in and out like other
 * SlidingWindowPrefab windows; Listen and Unlisten here wire nothing.
 */
using System;
using Acme.Gui.Abstractions;
using Acme.Localization.Controllers;
using DG.Tweening;
using Survival.Models;
using Survival.Widgets.UI;
using Survival.Widgets.UI.Button;
using UnityEngine;

namespace Survival.Views.UIView
{
	public class EndTutorWindow : SlidingWindowPrefab
	{
		[SerializeField]
		private UISimpleButton _okButton;

		[SerializeField]
		private UISimpleButton _closeButton;

		public void Listen(Action onClose)
		{
		}

		public override void Unlisten()
		{
		}
	}
}
