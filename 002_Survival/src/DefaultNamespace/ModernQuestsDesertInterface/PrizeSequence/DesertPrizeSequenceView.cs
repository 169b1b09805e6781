/*
 * Draws the prize sequence: lit day markers with a current/max label, a countdown, the prize icon,
 * and a take button whose clicks go to the listener.
 */
using System;
using System.Collections.Generic;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.ModernQuestsDesertInterface.PrizeSequence {
  public class DesertPrizeSequenceView : MonoBehaviour {
    public string Uid;
    [SerializeField] private List<SequenceDayView> _days;
    [SerializeField] private Text _daysText;
    [SerializeField] private Text _timer;
    [SerializeField] private UISimpleButton _takeButton;
    [SerializeField] private Image _prizeIcon;

    public void Listen(Action onTake) {
      _takeButton.Listen(onTake);
    }

    public void SetDays(int current, int max) {
      // Markers 0 through current are lit, so current 2 lights three markers and, with max 7, the
      // label reads "2/7".
      for (int i = 0; i < _days.Count; i++) _days[i].Enable(i <= current);
      _daysText.text = $"{current}/{max}";
    }

    public void SetTimer(long time) {
      var timeSpan = TimeSpan.FromSeconds(time);
      _timer.gameObject.SetActive(time > 0);
      // Uses only the hours component without padding, so 3725 s shows "1:2:5" and whole days are
      // dropped.
      _timer.text = $"{timeSpan.Hours}:{timeSpan.Minutes}:{timeSpan.Seconds}";
    }

    public void SetPrizeIcon(string icon) {
      _prizeIcon.sprite = Resources.Load<Sprite>(icon);
    }

    public void SetState(bool isDays, bool isButton, bool isTimer) {
      foreach (var day in _days) day.gameObject.SetActive(isDays);
      _takeButton.interactable = isButton;
      _timer.gameObject.SetActive(isTimer);
    }
  }
}
