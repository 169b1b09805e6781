/*
 * Asset created from the Survival/Enemy/Managers menu that holds an inspector-set array of
 * EnemyManagerData, with methods for fetching one entry by uid or the whole list.
 */
using Survival.Ai.Enemy.Models;
using System.Collections.Generic;
using UnityEngine;

namespace Survival.Islands.Data.Enemies
{
  [CreateAssetMenu(fileName = "Managers", menuName = "Survival/Enemy/Managers", order = 0)]
  public class Managers : ScriptableObject
  {
    [SerializeField]
    private EnemyManagerData[] _enemiesManagersData;

    public EnemyManagerData Get(string uid)
    {
      return default(EnemyManagerData);
    }

    public List<EnemyManagerData> GetEnemiesManagers()
    {
      return default(List<EnemyManagerData>);
    }
  }
}
