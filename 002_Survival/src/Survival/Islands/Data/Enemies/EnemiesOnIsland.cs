/*
 * Serializable per-island enemy entry: the island's Index and header, Min and Max counts, and the
 * enemies that may appear there.
 */
using Survival.Islands.Data;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

namespace Survival.Islands.Data.Enemies
{
  [Serializable]
  public class EnemiesOnIsland
  {
    [HideInInspector]
    public string Header;

    [HideInInspector]
    public Index Index;

    public int Min;

    public int Max;

    public List<EnemyOnIsland> Enemies;

    public void Initialize()
    {
    }
  }
}
