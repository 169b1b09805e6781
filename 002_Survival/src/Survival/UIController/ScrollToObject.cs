namespace Survival.UIController
{
  using UnityEngine;
  using UnityEngine.UI;

  /// <summary>
  /// No members are declared here; it adds nothing to a MonoBehaviour.
  /// </summary>
  public class ScrollToObject : MonoBehaviour
  {
  }
}
