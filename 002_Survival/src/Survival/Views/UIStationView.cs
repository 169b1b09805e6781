/*
 * Station window with main and secondary containers. AttachMain and AttachSecondary each switch
 * one on, Unlisten switches both off, and Listen routes the close click to the caller.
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
	public class UIStationView : AbstractWindowPrefab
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
		
		public void AttachMain(IPanel panel)
		{
			_main.gameObject.SetActive(true);
		}
		
		public void AttachSecondary(IPanel panel)
		{
			_secondary.gameObject.SetActive(true);
		}
	}
}
