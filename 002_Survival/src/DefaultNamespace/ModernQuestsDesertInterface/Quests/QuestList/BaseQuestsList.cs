/*
 * Base for quest lists that hold the rows currently shown. Subclasses fill _quests and call
 * SetQuest for each row. Listen then wires each row's show, take and double events to quest
 * callbacks.
 */
using System;
using System.Collections.Generic;
using DefaultNamespace.ModernQuestsSystem.Data;
using DefaultNamespace.QuestPanel.SubPanels;
using UnityEngine;
using Zenject;

namespace DefaultNamespace.ModernQuestsDesertInterface.Quests.QuestList {
  public class BaseQuestsList : MonoBehaviour {
    [SerializeField] protected DesertQuestInLineCreator _creator;
    protected readonly List<DesertQuestInLine> _quests = new List<DesertQuestInLine>();
    public List<DesertQuestInLine> Quests => _quests;
    [Inject] private global::Survival.Windows.Panels.ExperienceManager _expDataManager;

    protected void SetQuest(DesertQuestInLine questInLine, FullInfoQuest quest) {
      // Every row gets the same experience amount, read for the quest experience type rather than
      // from the quest's config.
      questInLine.SetData(
        quest.IsCompleted,
        quest.IsActive,
        quest.Config.Icon,
        GetExp(),
        quest.Config.Tag,
        quest.Value,
        quest.Config.Quantity,
        quest.Config.Tasks);
    }

    private int GetExp() {
      return _expDataManager.GetAmountExperience(Exp.ExpType.Quest);
    }

    public void Listen(Action<FullInfoQuest> onShow, Action<FullInfoQuest> onTake, Action<FullInfoQuest> onDouble) {
      foreach (var quest in _quests) {
        // The quest is read at click time, so the callback gets whatever quest the row holds then,
        // and only rows already in _quests are wired.
        quest.Listen(() => onShow(quest.Quest));
        quest.Take.Listen(() => onTake(quest.Quest));
        quest.Double.Listen(() => onDouble(quest.Quest));
      }
    }
  }
}
