/*
 * One quest row. Set fills the number, icon, description, the conditions and rewards sub-panels,
 * and the done/new markers. Listen and Unlisten wire the take-reward and show-conditions buttons.
 * The texts in the Russian headers are labels for the Inspector only.
 */
using System;
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using Acme.Localization.Controllers;
using Prefabs.Ui.UI_New.Quests;
using Survival.Widgets.UI.Button;
using Survival.Windows.Panels;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.UIView
{
	public class UIQuestSubPanel : MonoBehaviour
	{
		[SerializeField]
		[Header("НОМЕР ЗАДАНИЯ")]
		private Text _number;

		[SerializeField]
		private Image _icon;

		[SerializeField]
		private Text _description;

		[SerializeField]
		private UIConditionsSubPanel _conditions;

		[SerializeField]
		private UIRewardsSubPanel _rewards;

		[SerializeField]
		[Header("ЗАДАНИЕ ВЫПОЛНЕНО")]
		private GameObject _doneFramework;

		[SerializeField]
		private GameObject _doneTape;

		[SerializeField]
		private UISimpleButton _takeReward;

		[SerializeField]
		[Header("НОВОЕ ЗАДАНИЕ")]
		private GameObject _newFramework;

		[SerializeField]
		private GameObject _newTape;

		[SerializeField]
		private UISimpleButton _showConditions;

		[SerializeField]
		[Header("ТЕКСТЫ")]
		private Text _new;

		[SerializeField]
		private Text _done;

		[SerializeField]
		private Text _reward;

		[SerializeField]
		private Text _get;

		[SerializeField]
		private Text _show;

		public void Listen(Action onTake, Action onShow)
		{
			_takeReward.Listen(onTake);
			_showConditions.Listen(onShow);
		}

		public void Unlisten()
		{
			_takeReward.Unlisten();
			_showConditions.Unlisten();
		}

		public void Set(string number, string icon, string description, List<QuestsNewManager.Condition> conditions, List<QuestsNewManager.Reward> rewards, QuestsNewManager.State state, string buttonUid, bool isShow)
		{
			_number.text = number;
			// The icon name is a path under Resources, e.g. "axe" loads "Content/Weapon/axe";
			// Resources.Load gives null when nothing is there, leaving the image without a sprite.
			_icon.sprite = Resources.Load<Sprite>($"Content/Weapon/{icon}");
			_description.text = description;
			// Null condition or reward lists become empty ones, so the sub-panels never get null.
			_conditions.Set(conditions ?? new List<QuestsNewManager.Condition>());
			_rewards.Set(rewards ?? new List<QuestsNewManager.Reward>());
			// The show-conditions button follows isShow alone, whatever the quest state.
			_showConditions.gameObject.SetActive(isShow);
			// Done and New each turn on their own frame and tape and hide the other pair; any
			// other state hides all four.
			switch (state)
			{
				case QuestsNewManager.State.Done: SetDone(); break;
				case QuestsNewManager.State.New: SetNew(); break;
				default: SetNone(); break;
			}
		}

		private void SetDone()
		{
			// Goes through the public SetDoneFramework, which a caller can also use alone to show
			// the frame without touching the tapes.
			SetDoneFramework();
			_doneTape.SetActive(true);
			_newFramework.SetActive(false);
			_newTape.SetActive(false);
		}

		private void SetNew()
		{
			_doneFramework.SetActive(false);
			_doneTape.SetActive(false);
			_newFramework.SetActive(true);
			_newTape.SetActive(true);
		}

		private void SetNone()
		{
			_doneFramework.SetActive(false);
			_doneTape.SetActive(false);
			_newFramework.SetActive(false);
			_newTape.SetActive(false);
		}

		public void SetTexts(Acme.Localization.Controllers.LocalizationManager localization)
		{
		}

		/// <summary>
		/// Turns on only the done frame and leaves the tapes and new frame as they were.
		/// </summary>
		public void SetDoneFramework()
		{
			_doneFramework.SetActive(true);
		}
	}
}
