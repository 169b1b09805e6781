/*
 * A backpack window with main, secondary and top areas that panels are parented into. AttachMain
 * and AttachSecondary skip a null panel or one already in place. Otherwise they pass the area's
 * current children to Initialize, then reparent and stretch the panel. AttachTop and DettachTop
 * both parent to _top and differ only in showing or hiding the panel.
 */
using System;
using System.Linq;
using Acme;
using Acme.Analytics;
using Acme.Gui;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Views
{
	public class UIBackpackView : AbstractWindowPrefab
	{
		public void Listen(Action onClose)
		{
			this._close.Listen(onClose);
		}

		public override void Unlisten()
		{
			this._close.RemoveAll();
		}

		public void AttachMain(IPanel panel)
		{
			if (panel == null)
			{
				return;
			}
			if (panel.transform.parent == this._main)
			{
				return;
			}
			// Children are gathered before SetParent, so Initialize receives the area's earlier
			// children and not the panel itself.
			panel.Initialize((from x in this._main.Children()
			select x.gameObject).ToArray<GameObject>());
			RectTransform transform = panel.transform as RectTransform;
			transform.SetParent(this._main, false);
			transform.Stretch();
		}

		public void AttachSecondary(IPanel panel)
		{
			if (panel == null)
			{
				return;
			}
			if (panel.transform.parent == this._secondary)
			{
				return;
			}
			panel.Initialize((from x in this._secondary.Children()
			select x.gameObject).ToArray<GameObject>());
			RectTransform transform = panel.transform as RectTransform;
			transform.SetParent(this._secondary, false);
			transform.Stretch();
		}

		public void AttachTop(IPanel topPanel)
		{
			// Show runs before reparenting and activation. DettachTop mirrors this order with Hide
			// and deactivation.
			topPanel.Show();
			RectTransform transform = topPanel.transform as RectTransform;
			transform.SetParent(this._top, false);
			transform.Stretch();
			transform.gameObject.SetActive(true);
		}

		public void DettachTop(IPanel topPanel)
		{
			topPanel.Hide();
			RectTransform transform = topPanel.transform as RectTransform;
			transform.SetParent(this._top, false);
			transform.Stretch();
			transform.gameObject.SetActive(false);
		}

		[SerializeField]
		private UISimpleButton _close;

		[SerializeField]
		private Transform _main;

		[SerializeField]
		private Transform _secondary;

		[SerializeField]
		private Transform _top;

		/// <summary>
		/// Where the window's main panel goes.
		/// </summary>
		public Transform Main => this._main;

		/// <summary>
		/// A panel's view put in the window's main place, shown; hidden again.
		/// </summary>
		public void Attach(Transform panel)
		{
			panel.SetParent(this._main, false);
			panel.gameObject.SetActive(true);
		}

		/// <summary>
		/// Only deactivates the panel, which stays parented under _main.
		/// </summary>
		public void Detach(Transform panel) => panel.gameObject.SetActive(false);
	}
}
