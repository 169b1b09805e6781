using Survival.Ai.Targets.TargetRealisations;
using UnityEngine;

/// <summary>
/// What an enemy's hit lands on: the enemy target on the victim's object takes one point.
/// </summary>
public class DamageVictim : MonoBehaviour
{
    public void DoDamageSimple() => GetComponentInParent<IEnemyTarget>()?.DoDamage(1, name);
}
