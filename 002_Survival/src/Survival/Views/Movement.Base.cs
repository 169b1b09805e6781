namespace Survival.Views
{
  using UnityEngine;

  /// <summary>
  /// Every GameObject already has a Transform, so this requirement is always met.
  /// </summary>
  [RequireComponent(typeof(Transform))]
  public partial class Movement : MonoBehaviour
  {
  }
}
