namespace Survival.Activities
{
  using UnityEngine;

  /// <summary>
  /// Declares no fields or methods; it acts only as a marker component.
  /// </summary>
  public partial class Ammo : MonoBehaviour
  {
  }
}
