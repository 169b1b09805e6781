namespace Survival.Ai.Components.Behaviour
{
  using Survival.Ai.Components.Interfaces;
  using UnityEngine;

  /// <summary>
  /// Adds no members; all behaviour comes from DamageView, exposed through IMortal.
  /// </summary>
  public partial class Mortal : DamageSystem.DamageView, IMortal
  {
  }
}
