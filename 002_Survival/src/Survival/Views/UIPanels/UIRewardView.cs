/*
 * Shows the reward window with a take button, a double button, a dublon counter and a row of
 * reward cells. On Start it decides whether the dublon counter appears from the current island.
 * Callers then set the dublon count, enable or disable doubling, and fill cells by index.
 */
using System;
using Acme.Gui.Abstractions;
using Survival.Widgets;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.UIPanels
{
	public class UIRewardView : AbstractWindowPrefab
	{
		[SerializeField]
		private UIDublonView _dublon;

		[SerializeField]
		private Image _box;

		[SerializeField]
		private UISimpleButton _take;

		[SerializeField]
		private UISimpleButton _double;

		[SerializeField]
		private UIIslandRewardCell[] _rewards;

		private void Start()
		{
			// Any island other than 0 shows the counter and keeps the default text sizes. Only
			// island 0 hides it and enlarges the first reward cell's text (best-fit range 45 to
			// 65).
			if (LevelService.Instance.currentIsland != 0)
			{
				this._dublon.Show();
				return;
			}
			this._dublon.Hide();
			this._rewards[0]._text.resizeTextMaxSize = 65;
			this._rewards[0]._text.resizeTextMinSize = 45;
			this._rewards[0]._text.fontSize = 65;
		}

		public void Listen(Action onTake, Action onDouble)
		{
			this._take.Listen(onTake);
			this._double.Listen(onDouble);
		}

		public override void Unlisten()
		{
			this._take.Unlisten();
			this._double.Unlisten();
		}

		public void SetDoubleButtonActive(bool active)
		{
			this._double.interactable = active;
		}

		public void SetDublon(int count)
		{
			this._dublon.SetDublon(count);
		}

		public void SetReward(int index, string icon, string amount)
		{
			// The index is not checked, so it must be within the serialized _rewards array. The
			// true flag makes the cell visible whenever it is filled.
			this._rewards[index].Set(true, icon, amount);
		}
	}
}
