/*
 * Drives the respawn window on the shared window base, using cost buttons and panels assigned in
 * the Inspector. Listen hooks each button to one callback that reports the button's array
 * position, and Unlisten detaches each button before the base cleanup runs.
 */
using System;
using Acme.Gui;
using Acme.Gui.Abstractions;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.GameOver
{
  public class RespawnWindowView : AbstractWindowPrefab
  {
    [SerializeField] private ButtonWithCost[] _respawnButtons;
    [SerializeField] private RespawnPanelView[] _respawnPanels;

    public override void Show(Action listen) => base.Show(listen);

    public override void Hide(Action onComplete) => base.Hide(onComplete);

    /// <summary>
    /// A button pressed tells its index.
    /// </summary>
    public void Listen(Action<int> onButtons)
    {
      for (var i = 0; i < _respawnButtons.Length; i++)
      {
        // A for loop shares one i, so without this copy every lambda would report the final value,
        // for example 3 for every button of a 3-element array.
        var index = i;
        _respawnButtons[i].Listen(() => onButtons(index));
      }
    }

    public void SwapPanelsPosition(int index, int index2) { }

    public void SetPanel(int index, int food, int water, string hp, string clearInventory, string clearChest) { }

    public override void Unlisten()
    {
      foreach (var button in _respawnButtons)
        button.Unlisten();
      base.Unlisten();
    }

    public void BlockedButton(ButtonWithCost.CostType type) { }

    private void BlockedButton(ButtonWithCost button) { }

    public void SetButton(int index, int cost) { }

    public void DisableButton(ButtonWithCost.CostType type) { }
  }
}
