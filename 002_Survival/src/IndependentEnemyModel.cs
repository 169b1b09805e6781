/*
 * Component that exposes an EnemyModel on an enemy object through IEnemyModel.
 */
using Survival.Ai.Components;
using Survival.Ai.Components.Interfaces;
using Survival.Ai.Enemy.Models;
using UnityEngine;

public class IndependentEnemyModel: MonoBehaviour, IEnemyModel
{
    public EnemyModel Model { get; set; }
}
