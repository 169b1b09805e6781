/*
 * Shows a status or storage entry with its name, description, power-ups, upgrade ingredients and a
 * cure button. The video button and the paid cure button call the same callback, and SetStatusInfo
 * shows exactly one of them. ShowPanel moves the upgrade button among max-level, ready and
 * not-ready states, then SetPanel fills the ingredient slots.
 */
using System;
using Acme.Gui.Abstractions;
using Containers.Controllers;
using Survival.Models;
using Survival.Windows.Panels.NewStations;
using Survival.Widgets.UI.Button;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.UIPanels
{
	public class UIStatusStoragePanel : AbstractPanel
	{
		[SerializeField]
		private Text _name;

		[SerializeField]
		private DescriptionPanel _description1;

		[SerializeField]
		private DescriptionPanel _description2;

		[SerializeField]
		private UIUpgradableResultSlot[] _slots;

		[SerializeField]
		private UISimpleButton _upgrade;

		[SerializeField]
		private PowerUpsStatusPanel _powerUps;

		[SerializeField]
		private Text _maxLevel;

		[SerializeField]
		private GameObject _upgradePanel;

		[SerializeField]
		private Text _statusText;

		[SerializeField]
		private Image _statusImage;

		[SerializeField]
		private Text _statusValue;

		[SerializeField]
		private UISimpleButton _statusVideo;

		[SerializeField]
		private ButtonWithWaitTimer _cureButtonForPaidVersion;

		public void Listen(Action onUpgrade, Action onVideoHealth)
		{
			this._statusVideo.Listen(onVideoHealth);
			// Both cure buttons share onVideoHealth; which one the player sees is decided in
			// SetStatusInfo.
			this._cureButtonForPaidVersion.Listen(onVideoHealth);
			this._upgrade.Listen(onUpgrade);
		}

		public override void Unlisten()
		{
			this._statusVideo.Unlisten();
			this._upgrade.Unlisten();
			this._cureButtonForPaidVersion.Unlisten();
		}

		public void Show(string name, string level, string description, string icon)
		{
			this._name.text = name;
			this._description1.Show(description, null, icon);
		}

		public void ShowPowerUps(int level, string bonusBefore, string bonusAfter, string icon, string text, bool forVideo)
		{
			this._powerUps.Show(level, bonusBefore, bonusAfter, icon, text, forVideo);
		}

		public void HidePowerUps()
		{
			this._powerUps.Hide();
		}

		public void ShowPanel(Ingredient[] ingredients, StackContainer container)
		{
			this._upgradePanel.SetActive(true);
			// At max level, the max text shows, slot backgrounds from index 5 on are hidden, and
			// the upgrade button is hidden and disabled.
			if (container.maxLVL)
			{
				this._maxLevel.enabled = true;
				for (int i = 5; i < this._slots.Length; i++)
				{
					this._slots[i]._background.enabled = false;
				}
				this._upgrade.SetVisible(false, false);
				this._upgrade.SetEnabled(false);
			}
			else if (container.Completed(ingredients))
			{
				this._upgrade.self.interactable = true;
				this._upgrade._text.color = this._upgrade.self.colors.normalColor;
				// An enabled max-level text means the panel was last in the max-level state, so
				// all backgrounds and the button are restored.
				if (this._maxLevel.enabled)
				{
					for (int j = 0; j < this._slots.Length; j++)
					{
						this._slots[j]._background.enabled = true;
					}
					this._maxLevel.enabled = false;
					this._upgrade.SetVisible(true, false);
				}
			}
			else
			{
				this._upgrade.self.interactable = false;
				// The label colour follows the button's own disabled colour, keeping text and
				// button in step.
				this._upgrade._text.color = this._upgrade.self.colors.disabledColor;
			}
			this.SetPanel(ingredients, container);
		}

		public void HidePanel()
		{
			this._upgradePanel.SetActive(false);
		}

		public void SetStatusInfo(string value, string icon, string status, bool isVideoButton)
		{
			this._statusText.text = value;
			this._statusImage.sprite = SpriteService.Instance.Get(icon, 1f);
			this._statusValue.text = status;
			this._cureButtonForPaidVersion.gameObject.SetActive(!isVideoButton);
			this._statusVideo.gameObject.SetActive(isVideoButton);
			if (isVideoButton)
			{
				// The cooldown runs only while the paid button is the visible one.
				this._cureButtonForPaidVersion.StopCooldown();
			}
			else
			{
				this._cureButtonForPaidVersion.StartCooldown();
			}
		}

		private void SetPanel(Ingredient[] ingredients, StackContainer container)
		{
			this._upgrade.SetReward(container.Reward());
			for (int i = 0; i < this._slots.Length; i++)
			{
				// ingredients must have at least as many entries as _slots. Slots from index 5
				// onward get the third flag set, matching the backgrounds ShowPanel hides at max
				// level.
				this._slots[i].SetSlot(ingredients[i], true, i >= 5);
			}
		}

		/// <summary>
		/// Shows the station handed in: its name, its level and its icon.
		/// </summary>
		public void SetInstance(StationInstance instance) => Show(instance.Name, instance.Level.ToString(), instance.Name, instance.Station.Icon);
	}
}
