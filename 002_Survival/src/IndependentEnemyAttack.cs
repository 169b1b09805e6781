/*
 * Lets an enemy hit an IEnemyTarget at most once per cooldown. NeedAttack requires the target to
 * be within AttackRange and the 2D line to it to be unobstructed. Attack then triggers the
 * target's DamageVictim, plays a hit sound and schedules the next allowed hit.
 */
using System;
using DefaultNamespace.Data;
using Survival.Ai.Components;
using Survival.Ai.Components.Interfaces;
using Survival.Ai.Enemy.Models;
using Survival.Ai.Targets.TargetRealisations;
using UnityEngine;
using Zenject;

public partial class IndependentEnemyAttack : MonoBehaviour, IEnemyAttacker
{
    private float _damageDelay = 0.1f;

    public void Attack(IEnemyTarget target, EnemyModel i)
    {
        if (!NeedAttack(target, i) || Time.time < _nextAttack)
        {
            return;
        }

        var damage = GetDamage(i);
        var targetTransform = target.Transform;
        var position = targetTransform.position;
        var lostHealth = (int) damage;
        DamageVictim dam = targetTransform.GetComponentInChildren<DamageVictim>();
        if (dam == null)
        {
           // Falls back to the parent's children when the target's own hierarchy has no
           // DamageVictim.
           dam = targetTransform.parent.gameObject.GetComponentInChildren<DamageVictim>();
        }

        dam.DoDamageSimple();
        _soundPlayer.PlayEffect(GameSounds.ShortHit);
        // Cooldown is 1 / Speed seconds, so Speed 2 allows a hit every 0.5 s.
        _nextAttack = Time.time + 1 / i.Speed;
        
    }

    public bool NeedAttack(IEnemyTarget target, EnemyModel i)
    {
        var targetTransform = target.Transform;
        return Vector3.Distance(targetTransform.position, transform.position) <= i.AttackRange
               && !IsAnyThingBetweenPositions(transform.position, targetTransform.position);
    }

    private bool IsAnyThingBetweenPositions(Vector3 pos1, Vector3 pos2)
    {
        // The mask drops this enemy's own layer and the Friends layer, so only other colliders can
        // block the line.
        var hit = Physics2D.Linecast(pos1, pos2, (~((1 << gameObject.layer) | LayerMask.GetMask("Friends"))));
        // A hit collider named skeleton does not count as an obstacle.
        return hit && hit.collider.name != "skeleton";
    }

    private float GetDamage(EnemyModel model)
    {
        // The float overload of Random.Range includes both MinDamage and MaxDamage.
        return UnityEngine.Random.Range(model.MinDamage, model.MaxDamage);
    }
}
