/*
 * A Weapon subclass that declares no members of its own.
 */
namespace Survival.Activities
{
  using UnityEngine;

  public class Hook : Weapon
  {
  }
}
