namespace Survival.Map
{
  using Acme.Gui.Abstractions;
  using TMPro;
  using UnityEngine;
  using UnityEngine.UI;

  /// <summary>
  /// Gets all its behaviour from AbstractPanel; declares nothing of its own.
  /// </summary>
  public partial class EventPanel : AbstractPanel
  {
  }
}
