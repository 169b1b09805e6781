using System;
using UnityEngine;

namespace Survival.Islands.Data
{
  [CreateAssetMenu(fileName = "IslandMarkerData", menuName = "Managers/Game/IslandMarkerData", order = 1)]
  public class IslandMarkerData : ScriptableObject
  {
    [SerializeField]
    private MarkerData[] _markerData;

    public MarkerData GetMarkerData(IslandTypes type)
    {
      return default(MarkerData);
    }
  }

  /// <summary>
  /// Serializable so entries can be edited inside the IslandMarkerData array.
  /// </summary>
  [Serializable]
  public class MarkerData
  {
    public IslandTypes Type;

    public string Icon;

    public string Marker;

    public IconScale Scale;

    /// <summary>
    /// Static, so it belongs to no asset entry.
    /// </summary>
    public static MarkerData Default
    {
      get
      {
        return default(MarkerData);
      }
    }

    /// <summary>
    /// Computed on read and never serialized. Only Scale is stored in the asset.
    /// </summary>
    public float ScaleFloat
    {
      get
      {
        return 0.0f;
      }
    }
  }
}
