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
      return _eoi.Find(x => x.Index == index);
    }

    public List<EnemyIndex> GetEnemies(Index islandIndex)
    {
      return Get(islandIndex)?.Enemies.ConvertAll(e => new EnemyIndex { Uid = e.Uid, Level = islandIndex.Archipelago }) ?? new List<EnemyIndex>();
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

    /// <summary>
    /// The enemies sure to be on the island (at least one of each), and all those that may be (by uid).
    /// </summary>
    public IEnumerable<string> Check(Index island) => Get(island)?.Enemies.FindAll(e => e.Min > 0).ConvertAll(e => e.Uid) ?? new List<string>();

    public IEnumerable<string> GetBy(Index island) => GetEnemies(island).ConvertAll(e => e.Uid);
  }
}
