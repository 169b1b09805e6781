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
	/// <summary>
	/// One quest entry row: number, icon, description, condition and reward sub-panels, plus
	/// separate done and new frames, each with its own tape and button.
	/// </summary>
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

		/// <summary>
		/// Takes one callback for the take-reward button and one for the show-conditions button;
		/// Unlisten is the counterpart.
		/// </summary>
		public void Listen(Action onTake, Action onShow)
		{
		}

		public void Unlisten()
		{
		}

		/// <summary>
		/// The state argument picks between the done, new and none layouts, which map to SetDone,
		/// SetNew and SetNone.
		/// </summary>
		public void Set(string number, string icon, string description, List<QuestsNewManager.Condition> conditions, List<QuestsNewManager.Reward> rewards, QuestsNewManager.State state, string buttonUid, bool isShow)
		{
		}

		private void SetDone()
		{
		}

		private void SetNew()
		{
		}

		private void SetNone()
		{
		}

		/// <summary>
		/// Takes the localization manager as a parameter instead of resolving it, so the static
		/// captions can be refreshed separately from Set.
		/// </summary>
		public void SetTexts(Acme.Localization.Controllers.LocalizationManager localization)
		{
		}

		public void SetDoneFramework()
		{
		}
	}
}
