namespace Survival.Activities
{
  using Survival.Audio;
  using UnityEngine;

  /// <summary>
  /// Inherits all behaviour from Weapon and overrides nothing.
  /// </summary>
  public class Hook : Weapon
  {
  }
}
