namespace Survival.Views
{
  using Acme.Gui.Abstractions;
  using TMPro;
  using UnityEngine;

  /// <summary>
  /// Adds no members to AbstractPanel.
  /// </summary>
  public partial class UIConsoleView : AbstractPanel
  {
  }
}
