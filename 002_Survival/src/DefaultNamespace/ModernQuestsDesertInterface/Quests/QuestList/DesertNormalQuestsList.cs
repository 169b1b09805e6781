/*
 * Quest list with a separate main-quest row. Set fills pooled rows from the normal quests, draws
 * the main quest into its own row, then toggles the main, normal and empty sections. A text panel
 * for prohibited quests is shown or hidden separately through ShowProhibitedText.
 */
using System.Collections.Generic;
using System.Linq;
using DefaultNamespace.ModernQuestsSystem.Data;
using DefaultNamespace.QuestPanel.SubPanels;
using ModernQuestsDesertInterface.Quests.Helpers;
using UnityEngine;

namespace DefaultNamespace.ModernQuestsDesertInterface.Quests.QuestList {
  public class DesertNormalQuestsList : BaseQuestsList {
    [SerializeField] private GameObject _mainQuestPart;
    [SerializeField] private GameObject _noStoryQuests;
    [SerializeField] private GameObject _normalQuestPart;
    [SerializeField] private TextPanel _prohibitedQuests;
    [SerializeField] private DesertQuestInLine _main;

    public void Set(List<FullInfoQuest> quests, FullInfoQuest main = null) {
      SetQuests(quests, main);
      ShowBlocks(quests, main);
    }

    /// <summary>
    /// Rows are requested for the normal quests only, since main is drawn into the
    /// separate _main row.
    /// </summary>
    private void SetQuests(List<FullInfoQuest> quests, FullInfoQuest main) {
      var result = new List<FullInfoQuest>(quests);
      if (main != null)
        result.Add(main);
      _quests.Clear();
      // Rebuilds _quests from the pool, so _main is never in it and the base Listen does not wire
      // it.
      _quests.AddRange(_creator.Get(quests.Count));

      for (int i = 0; i < quests.Count; i++)
        SetQuest(_quests[i], quests[i]);
      // With no main quest, _main keeps its last data, but its section is hidden in ShowBlocks.
      if (main != null)
        SetQuest(_main, main);
    }

    private void ShowBlocks(List<FullInfoQuest> quests, FullInfoQuest main) {
      // The empty panel shows only when both are empty, and a main quest with no normal quests
      // shows just the main section.
      if (main == null && quests.Count <= 0) {
        ShowNoStory(true);
        _mainQuestPart.SetActive(false);
        _normalQuestPart.SetActive(false);
        return;
      }

      ShowNoStory(false);
      _mainQuestPart.SetActive(main != null);
      _normalQuestPart.SetActive(quests.Count > 0);
    }

    private void ShowNoStory(bool isShow) {
      _noStoryQuests.SetActive(isShow);
    }

    public void ShowProhibitedText(bool isShow, string text = "", string timer = "") {
      _prohibitedQuests.Show(isShow);
      _prohibitedQuests.SetText(text, timer);
    }
  }
}
