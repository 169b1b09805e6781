/*
 * Pays out a quest's prize when the give-prize signal fires. It dispatches quest experience,
 * routes each reward to the dublon, random-box replace or generic item-add signal, then requests a
 * screen message. The subscription lasts from Initialize to Dispose.
 */
using System;
using System.Collections.Generic;
using DefaultNamespace.ModernQuestsSystem.Data;
using DefaultNamespace.ModernQuestsSystem.Signals;
using Dublons.Signals;
using Survival.Signals;
using Things.Models;
using Zenject;

namespace DefaultNamespace.ModernQuestsDesertInterface.GiveQuestPrize {
  public class QuestGivePrizeManager : IInitializable, IDisposable {
    private readonly ModernQuestGivePrize _modernQuestGivePrize;
    private readonly AddItemGroup _addItemGroup;
    private readonly DublonSignals _dublonSignals;
    private readonly Acme.Localization.Controllers.LocalizationManager _localization;
    private readonly AddExperience _addExperience;
    private readonly Items _itemsDb;
    private readonly global::Construct.Replace.Signals.ReplaceSignals _replaceSignals;
    private readonly Acme.Gui.Controllers.WindowsController _windows;
    private readonly ScreenMessage _screenMessage;

    private void OnGivePrize(FullInfoQuest quest) {
      AddExp(quest.IsDoubled);
      AddItems(quest.Config.Rewards, quest.IsDoubled, quest.Uid);
      ShowScreenMessage(quest.Config.Icon, quest.Config.Rewards, quest.IsDoubled);
    }

    private void AddExp(bool isDoubled) {
      // Sends an amount of 1 and passes the doubled flag on, instead of changing the amount here.
      _addExperience.Dispatch(Exp.ExpType.Quest, 1, isDoubled);
    }

    private void AddItems(List<Reward> rewards, bool isDoubled, string uid) {
      foreach (var reward in rewards) {
        int quantity = reward.Quantity;
        // Doubling is applied per reward, so a quantity of 5 becomes 10.
        if (isDoubled)
          quantity *= 2;
        // A missing dublon or random-box entry compares as null, so it matches no reward that has
        // a uid. Each matched reward goes to exactly one signal and then skips the rest through
        // continue.
        if (_itemsDb.Dublons?.Uid == reward.Uid) {
          _dublonSignals.DublonAdd.Dispatch(quantity);
          continue;
        }
        if (_itemsDb.RandomBox?.Uid == reward.Uid) {
          _replaceSignals.Add.Dispatch(uid, $"{quantity}", "");
          continue;
        }

        _addItemGroup.Dispatch(reward.Group, reward.Uid, quantity, 1);
      }
    }

    private void ShowScreenMessage(string icon, List<Reward> rewards, bool isDoubled) {
      // Receives the configured quantities plus the flag, not the doubled numbers computed in
      // AddItems.
      _screenMessage.Dispatch(icon, rewards, isDoubled);
    }

    public void Initialize() {
      _modernQuestGivePrize.Listen(OnGivePrize);
    }

    public void Dispose() {
      _modernQuestGivePrize.Unlisten(OnGivePrize);
    }
  }
}
