/*
 * Root window that shows one quest panel from a list. Either Open overload finds the panel by
 * quest name; the journal value is converted to a quest value first. It then parents the panel
 * under the view's container, shows it, toggles the health panel and shows the window. An unknown
 * name returns without showing anything. Closing by button or blocker hides the window and clears
 * the container. It then signals the weapon menu and runs the caller's close callback.
 */
using System;
using System.Collections.Generic;
using Acme.Cloud.DataService.Interfaces;
using Acme.Gui.Abstractions;
using Acme.Gui.Controllers;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Construct.Replace.Signals;
using LoadLevelManager.Signals;
using Setting.Models;
using Survival.Controllers;
using Survival.Interfaces;
using Survival.Signals;
using Survival.Views.UIView;
using Survival.Windows.Panels;
using UnityEngine;
using Zenject;

namespace Survival.Windows
{
	public class QuestsManager : AbstractWindowManager, IRootWindow, IOpen<QuestsManager.OpenQuestPanelValue>, IOpen<DefaultNamespace.ModernQuestsDesertInterface.OpenJournalPanelValue>
	{
		private readonly UIQuestsView _view;
		private readonly OnBack _onBack;
		private readonly HealthManager _healthManager;
		private readonly ReplaceSignals _replaceSignals;

		private readonly IQuest _questPanel;
		private readonly List<IQuest> _panels;
		private bool _isPause;
		private Action _onClose;

		/// <summary>
		/// Each hide destroys the container's children and collapses the close control to zero
		/// scale.
		/// </summary>
		public override void Hide(Action onComplete)
		{
			_view.QuestPanel.DestroyChildren();
			_view.CloseTransform.localScale = Vector3.zero;
			base.Hide(onComplete);
		}

		public override void Show()
		{
			_view.CloseTransform.localScale = Vector3.zero;
			base.Show();
		}

		public override void Listen()
		{
			_view.CloseButton.onClick.AddListener(Close);
			_view.Blocker.onClick.AddListener(Close);
		}

		public override void Unlisten()
		{
			if (_view.IsAlive)
			{
				_view.CloseButton.onClick.RemoveListener(Close);
				_view.Blocker.onClick.RemoveListener(Close);
			}
		}

		/// <summary>
		/// Button and blocker share this handler, so a click on either closes the window the same
		/// way.
		/// </summary>
		private void Close()
		{
			Hide(()=>
			{
				_replaceSignals.ChangeMenu.Execute(new MenuEvents()
				{
					Menu = MenuEvents.MenuType.WeaponMenu,
				});
			});
		
			// Runs right after Hide is requested, not in its completion callback, so it may run
			// before the weapon-menu signal.
			_onClose?.Invoke();
		}

		private IQuest Find(string search)
		{
			// Returns the first panel with that exact name, or null.
			return _panels.Find(x => x.QuestName == search);
		}

		public void Open(OpenQuestPanelValue value)
		{
			// The callback is stored before the lookup, so it is kept even when no panel is found.
			_onClose = value.OnClose;

			if (_questPanel != null && _questPanel.IsAlive)
			{
				_view.QuestPanel.DestroyChildren();
			}

			var search = value.OpenQuest;

			var questPanel = Find(search);

			// No match leaves the window as it was and shows nothing.
			if (questPanel == null)
			{
				return;
			}

			questPanel.Parent = _view.QuestPanel;
			questPanel.Show();

			_view.HealthPanel.SetActive(questPanel.IsNeedHealth);

			Show();
		}

		public class OpenQuestPanelValue
		{
			public Action OnClose;
			public string OpenQuest;
		}

		/// <summary>
		/// The journal opened from the HUD: the quest its value names.
		/// </summary>
		public void Open(DefaultNamespace.ModernQuestsDesertInterface.OpenJournalPanelValue value) =>
			Open(new OpenQuestPanelValue { OnClose = value.OnClose, OpenQuest = value.Value });
	}
}
