/*
 * Reacts to a quest-finished signal by filling and showing the end-quest hint view, then switching
 * the window controller to the first tab. Initialize subscribes to that signal and to the view's
 * reward button. The quest last shown is kept in _currentQuest, so a later reward click claims
 * that quest's reward through the quest manager.
 */
using System;
using DefaultNamespace.ModernQuestsSystem.Data;
using DefaultNamespace.ModernQuestsSystem.Signals;
using Survival.Windows.Panels;
using Things.Models;
using Zenject;

namespace DefaultNamespace.ModernQuestsDesertInterface.EndQuest {
  public class EndQuestHintManager : IInitializable, IDisposable {
    private readonly EndQuestHintView _view;
    private readonly ModernQuestComplete _questFinish;
    private readonly Items _items;
    private readonly ExperienceManager _experienceManager;
    private readonly Acme.Gui.Controllers.WindowsController _windows;
    private readonly ModernQuestsSystem.IModernQuestManager _quests;
    private FullInfoQuest _currentQuest;

    private void OnQuestFinish(FullInfoQuest quest) {
      Set(quest);
      _view.Show();
      // Runs after Show, which has already taken the canvas sorting order from the window value
      // before this switch.
      _windows.CurrentWindow.Value = TabNames.FirstTab;
    }

    private void Set(FullInfoQuest quest) {
      _view.Set(quest.Config.Icon, 1);
      _currentQuest = quest;
    }

    private int GetExp() {
      return _experienceManager.GetAmountExperience(Exp.ExpType.Quest);
    }

    private void Show() {
      _view.Show();
    }

    private void OnGetReward() {
      // Uses the quest from the most recent finish signal, so if several finish before a click,
      // only the last one's reward is taken here.
      _quests.QuestTakeReward(_currentQuest.Uid);
      _view.Hide();
    }

    private TabNames GetTab(FullInfoQuest quest) {
      if (quest.Name.Contains("stories/story1")) return TabNames.QuestStoryTab;
      if (quest.Name.Contains("stories/story2")) return TabNames.QuestStoryTab;
      if (quest.Name.Contains("stories/story3")) return TabNames.QuestStoryTab;
      if (quest.Name.Contains("stories/story4")) return TabNames.QuestStoryTab;
      if (quest.Name.Contains("stories/story5")) return TabNames.QuestStoryTab;
      if (quest.Name.Contains("stories/story6")) return TabNames.QuestStoryTab;
      return TabNames.QuestTab;
    }

    public void Initialize() {
      _questFinish.Listen(OnQuestFinish);
      _view.Listen(OnGetReward);
    }

    public void Dispose() {
      _questFinish.Unlisten(OnQuestFinish);
    }
  }
}
