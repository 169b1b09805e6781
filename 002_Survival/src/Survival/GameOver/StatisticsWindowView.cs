/*
 * Holds the Inspector-assigned parts of the game-over statistics window: heading and game-time
 * texts, a remaining-watch text, an interactable group, an animator, an audio source, and free and
 * paid buttons. Its public methods take the values and callbacks that a caller supplies for these
 * parts.
 */
using System;
using Acme.Gui;
using Acme.Gui.Abstractions;
using InteractableInterface.StandartView;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.GameOver
{
  public class StatisticsWindowView : AbstractWindowPrefab
  {
    [SerializeField] private Animator _animator;
    [SerializeField] private Text _heading;
    [SerializeField] private Text _gameTime;
    [SerializeField] private Text _gameTimeLocalization;
    [SerializeField] private Text _watchRemainingText;
    [SerializeField] private GameOverInteractableGroup _interactable;
    [SerializeField] private AudioSource _audio;
    /// <summary>
    /// Header only adds a label above this field in the Inspector and has no effect at runtime.
    /// </summary>
    [SerializeField] [Header("Buttons FROM SECOND MODULE")] private UISimpleButton _freeButton;
    [SerializeField] private UISimpleButton _paidButton;

    public void SetHeading(string text) { }

    public void Show(string gameTimeLocalization, string gameTime, InteractableInterface.StandartView.Data[] datas, Action onTutorialDone) { }

    public void Listen(Action onFree, Action onPaid) { }

    public override void Unlisten() { }

    public void PlayMusic(AudioClip clip) { }

    public void SetWatch(int playerWatch) { }

    public void HideWindow(Action onHide) { }
  }
}
