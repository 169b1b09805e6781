/*
 * An empty MonoBehaviour component, with no fields or methods declared.
 */
namespace Survival.Widgets
{
  using UnityEngine;
  using UnityEngine.UI;

  public class UIRoundProgressBar : MonoBehaviour
  {
  }
}
