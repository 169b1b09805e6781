/*
 * Maps each island type to the icon, marker and size shown for it, with a built-in fallback for
 * types that have no entry.
 */
using System;
using UnityEngine;

namespace Survival.Islands.Data
{
  [CreateAssetMenu(fileName = "IslandMarkerData", menuName = "Managers/Game/IslandMarkerData", order = 1)]
  public class IslandMarkerData : ScriptableObject
  {
    [SerializeField]
    private MarkerData[] _markerData;

    /// <summary>
    /// The marker of the island type, or the default marker when the type has none.
    /// </summary>
    public MarkerData GetMarkerData(IslandTypes type)
    {
      // A null array counts as empty, and the first entry with the type wins.
      return Array.Find(_markerData ?? new MarkerData[0], x => x.Type == type) ?? MarkerData.Default;
    }
  }

  [Serializable]
  public class MarkerData
  {
    public IslandTypes Type;

    public string Icon;

    public string Marker;

    public IconScale Scale;

    public static MarkerData Default
    {
      get
      {
        return new MarkerData { Icon = "island", Marker = "island", Scale = IconScale.Normal };
      }
    }

    public float ScaleFloat
    {
      get
      {
        // Only Large scales up, to 1.5; every other value gives 1.
        return Scale == IconScale.Large ? 1.5f : 1f;
      }
    }
  }
}
