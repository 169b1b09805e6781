/*
 * Adds the attack's sound player, reach distance, next-attack field and reach event, plus a reach
 * test.
 */
using System;
using Survival.Ai.Targets.TargetRealisations;
using UnityEngine;

public partial class IndependentEnemyAttack
{
    [SerializeField] private SoundPlayer _soundPlayer;
    [SerializeField] private float _reachDistance;
    private float _nextAttack;

    public event Action OnReachTargetEvent;

    /// <summary>
    /// The bound is inclusive: with a reach of 2, a target exactly 2 units away counts as reached.
    /// </summary>
    public bool ReachTarget(IEnemyTarget target) =>
        Vector3.Distance(target.Position, transform.position) <= _reachDistance;
}
