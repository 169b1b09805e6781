using Survival.Ai.Enemy.Models;
using Survival.Models;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

namespace Survival.Islands.Data.Enemies
{
  [CreateAssetMenuAttribute(fileName = "EnemiesOnIslands", menuName = "Survival/Enemy/On Islands", order = 0)]
  public class EnemiesOnIslands : DownloadableScriptableObject
  {
    /// <summary>
    /// Keeps data that was saved under "_eoi". Keep this attribute if the field is renamed, or
    /// existing assets lose their list.
    /// </summary>
    [FormerlySerializedAs("_eoi")]
    [SerializeField]
    private List<EnemiesOnIsland> _eoi;

    public EnemiesOnIsland Get(Index index)
    {
      return default(EnemiesOnIsland);
    }

    public List<EnemyIndex> GetEnemies(Index islandIndex)
    {
      return default(List<EnemyIndex>);
    }

    /// <summary>
    /// Overrides the base downloadable asset's Clear.
    /// </summary>
    public override void Clear()
    {
    }

    /// <summary>
    /// How many enemies neutral and aggressive islands get, and the most of each.
    /// </summary>
    public Survival.Helpers.SettingValue<int> CountNeutral = new Survival.Helpers.SettingValue<int>();
    public EnemiesOnIsland Neutral = new EnemiesOnIsland();
    public Survival.Helpers.SettingValue<int> CountAggressive = new Survival.Helpers.SettingValue<int>();
    public EnemiesOnIsland Aggressive = new EnemiesOnIsland();
  }
}
