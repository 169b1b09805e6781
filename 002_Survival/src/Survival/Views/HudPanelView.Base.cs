namespace Survival.Views
{
  using Acme.Gui.Abstractions;
  using UnityEngine;

  /// <summary>
  /// Gets all its behaviour from AbstractPanelWindowPrefab.
  /// </summary>
  public partial class HudPanelView : AbstractPanelWindowPrefab
  {
  }
}
