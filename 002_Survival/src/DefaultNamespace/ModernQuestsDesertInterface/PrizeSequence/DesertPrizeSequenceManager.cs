/*
 * Binds the day-sequence prize view to the sequence service. Init draws the current saved state,
 * redraws on every data change and routes the take button, while Tick refreshes the timer and
 * state every frame. Init must run before the first Tick, because every drawing step goes through
 * _view.
 */
using System.Linq;
using DefaultNamespace.ModernQuestsSystem.SequenceToPrize;
using DefaultNamespace.ModernQuestsSystem.SequenceToPrize.Data.SaveData;
using Survival.Signals;
using Things.Models;
using UniRx;
using UnityEngine;
using Zenject;

namespace DefaultNamespace.ModernQuestsDesertInterface.PrizeSequence {
  public class DesertPrizeSequenceManager : ITickable {
    private readonly IModernQuestsSequenceToPrize _sequenceToPrizeManager;
    private readonly Items _items;
    private readonly AddItemGroup _addItemGroup;
    private DesertPrizeSequenceView _view;
    private ModernQuestsSequenceSaveValue _value;

    public void Init(DesertPrizeSequenceView view) {
      _view = view;
      SetView(_sequenceToPrizeManager.Data.Value);
      _sequenceToPrizeManager.Data.OnChange.Listen(SetView);
      _view.Listen(OnTakePrize);
    }

    private void SetView(ModernQuestsSequenceSaveValue value) {
      _value = value;
      SetDays();
      SetPrizeIcon();
      SetTimer();
    }

    private void SetPrizeIcon() {
      // Only the first configured prize supplies the icon, and First throws if the prize list is
      // empty.
      _view.SetPrizeIcon(_sequenceToPrizeManager.Config.Prizes.First().Item.Icon);
    }

    private void SetDays() {
      _view.SetDays(_value.Counter, _sequenceToPrizeManager.Config.Days);
    }

    /// <summary>
    /// Dispatches every configured prize as an item add, when the prize is taken.
    /// </summary>
    private void SetPrize() {
      var items = _sequenceToPrizeManager.Config.Prizes.ToList();
      for (int i = 0; i < items.Count; i++) {
        var item = items[i];
        _addItemGroup.Dispatch(item.Group, item.Number, item.Amount, 1);
      }
    }

    private void OnTakePrize() {
      // Items are dispatched before the service is told the prize was taken.
      SetPrize();
      _sequenceToPrizeManager.TakePrize();
    }

    public void Tick() {
      SetTimer();
    }

    private void SetTimer() {
      var state = _sequenceToPrizeManager.GetState();
      _view.SetTimer(_sequenceToPrizeManager.GetTimer(state));
      // Runs after SetTimer, so the state rather than the timer's sign decides timer visibility. A
      // state outside these three leaves the previous flags in place.
      switch (state) {
        case SequenceState.Start: _view.SetState(false, false, true); break;
        case SequenceState.TakePrize: _view.SetState(true, true, false); break;
        case SequenceState.WaitNextPrize: _view.SetState(true, false, true); break;
      }
    }
  }
}
