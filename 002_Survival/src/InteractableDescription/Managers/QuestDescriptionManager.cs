/*
 * The quest counterpart of the object manager: it reports the Quest type and the HintWindow style
 * and keeps the description base, localization manager and quest manager it is constructed with.
 * Show does nothing with its arguments.
 */
using System;
using Acme.Localization;
using Acme.Localization.Controllers;
using InteractableDescription.Abstracts;
using InteractableDescription.Enums;
using InteractableDescription.Test;
using InteractableDescription.Views;
using Quests;
using UnityEngine;

namespace InteractableDescription.Managers
{
    public class QuestDescriptionManager : BaseDescriptionManager
    {
        private readonly DescriptionBase _db;
        private readonly LocalizationManager _localization;
        private readonly QuestManager _questManager;

        /// <summary>
        /// Every container that builds this manager, including sub-containers, has to resolve
        /// QuestManager, or Zenject throws at construction.
        /// </summary>
        public QuestDescriptionManager(DescriptionBase db, LocalizationManager localization, QuestManager questManager)
        {
            _db = db;
            _localization = localization;
            _questManager = questManager;
        }

        public override ObjectDescriptionType Type
        {
            get => ObjectDescriptionType.Quest;
        }

        public override DescriptionType TypeDescription
        {
            get => DescriptionType.HintWindow;
        }

        public override void Show(BaseObjectDescription obj, BaseDescription description)
        {
        }
    }
}
