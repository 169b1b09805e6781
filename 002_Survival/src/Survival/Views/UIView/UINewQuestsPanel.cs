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
    /// <summary>
    /// Quest list panel. Each quest row is a UIQuestSubPanel made from _questPrefab under
    /// _rootTransform.
    /// </summary>
    public class UINewQuestsPanel : AbstractPanel
    {
        [SerializeField]
        private UIQuestSubPanel _questPrefab;

        [SerializeField]
        private Transform _rootTransform;

        [Inject]
        private LocalizationManager _localization;

        private List<UIQuestSubPanel> _panels;
        
        public void Set(List<QuestsNewManager.QuestJson> quests)
        {
						
        }

        /// <summary>
        /// Both callbacks take an int, the same index type used by ShowQuest.
        /// </summary>
        public void Listen(Action<int> onTake, Action<int> onShow)
        {
						
        }

        public override void Unlisten()
        {
						
        }

        public void ShowQuest(int index)
        {
						
        }
    }
}
