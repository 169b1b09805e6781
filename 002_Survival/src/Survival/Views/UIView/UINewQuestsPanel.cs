/*
 * Shows a numbered list of quest sub-panels and counts the shown quests by state. Set rebuilds the
 * list from scratch and re-attaches the take and show callbacks last given to Listen, so callers
 * can call Listen once and call Set again later. Each sub-panel's callbacks pass its position,
 * which is also its index into the quest list given to Set.
 */
using System;
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using Survival.Windows.Panels;
using UnityEngine;
using Zenject;
using UnityEngine.EventSystems;
using Acme.Localization.Controllers;

namespace Survival.Views.UIView
{
    public class UINewQuestsPanel : AbstractPanel
    {
        [SerializeField]
        private UIQuestSubPanel _questPrefab;

        [SerializeField]
        private Transform _rootTransform;

        [Inject]
        private LocalizationManager _localization;

        private List<UIQuestSubPanel> _panels = new List<UIQuestSubPanel>();

        private List<QuestsNewManager.QuestJson> _quests = new List<QuestsNewManager.QuestJson>();

        private Action<int> _onTake;

        private Action<int> _onShow;

        /// <summary>
        /// The count of new quests, the warning and the quests' icon.
        /// </summary>
        public UnityEngine.UI.Text AlertCount;

        public GameObject QuestsWarning;

        public UnityEngine.UI.Image QuestIcon;
        
        public void Set(List<QuestsNewManager.QuestJson> quests)
        {
            DeleteAll();
            _quests = quests;
            // Numbers start at 1, so the first quest shows "1". The last argument is true for
            // every quest not yet Done. If no localization manager was injected, the text passed
            // is null.
            for (var i = 0; i < quests.Count; i++)
            {
                var quest = quests[i];
                var panel = Instantiate(_questPrefab, _rootTransform);
                panel.Set((i + 1).ToString(), quest.Icon, _localization?.GetText(quest.Uid), quest.Conditions,
                    quest.Rewards, quest.State, quest.Uid, quest.State != QuestsNewManager.State.Done);
                _panels.Add(panel);
            }
            Listen(_onTake, _onShow);
        }

        public void Listen(Action<int> onTake, Action<int> onShow)
        {
            _onTake = onTake;
            _onShow = onShow;
            for (var i = 0; i < _panels.Count; i++)
            {
                // The loop index is copied so each lambda keeps its own position rather than the
                // loop's final value.
                var index = i;
                // The lambdas read the fields when clicked, so the callbacks set in a later Listen
                // take effect and Unlisten's nulls silence them.
                _panels[i].Listen(() => _onTake?.Invoke(index), () => _onShow?.Invoke(index));
            }
        }

        public override void Unlisten()
        {
            _onTake = null;
            _onShow = null;
            _panels.ForEach(panel => panel.Unlisten());
        }

        public void ShowQuest(int index)
        {
						
        }

        /// <summary>
        /// How many of the shown quests are new; the quests shown, as the manager keeps them.
        /// </summary>
        public int NewCount(out QuestsNewManager.QuestsJson quests)
        {
            quests = new QuestsNewManager.QuestsJson { Quests = _quests };
            var count = _quests.FindAll(x => x.State == QuestsNewManager.State.New).Count;
            // The count is also written to AlertCount, so each call refreshes that label.
            AlertCount.text = count.ToString();
            return count;
        }

        /// <summary>
        /// How many of the shown quests are still in progress.
        /// </summary>
        public int NegCount() => _quests.FindAll(x => x.State == QuestsNewManager.State.None).Count;

        /// <summary>
        /// Only the sub-panels go; _quests and the callbacks stay, so the counts still reflect the
        /// last Set.
        /// </summary>
        public void DeleteAll()
        {
            _panels.ForEach(panel => Destroy(panel.gameObject));
            _panels.Clear();
        }
    }
}
