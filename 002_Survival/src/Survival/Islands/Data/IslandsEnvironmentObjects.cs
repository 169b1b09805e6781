using Survival.Islands.Data;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Survival.Islands.Data
{
  /// <summary>
  /// Menu entry lets designers create this asset from the editor's Create menu.
  /// </summary>
  [CreateAssetMenu(fileName = "IslandsEnvironmentObjects", menuName = "Managers/Game/IslandsEnvironmentObjects", order = 1)]
  public class IslandsEnvironmentObjects : ScriptableObject
  {
    /// <summary>
    /// Per-island limits. Unity serializes the private nested MaxPlaces type because the field is
    /// marked SerializeField.
    /// </summary>
    [SerializeField]
    private IslandsEnvironmentObjects.MaxPlaces[] _maxPlaces;

    [SerializeField]
    private Enemy[] _enemy;

    [SerializeField]
    private IslandsEnvironmentObjects.Trashes[] _trashes;

    public int GetMaxEnemiesPlacesForIsland(IslandTypes type)
    {
      return 0;
    }

    public int GetMaxTrashPlacesForIsland(IslandTypes type)
    {
      return 0;
    }

    public int GetMaxContainerPlacesForIsland(IslandTypes type)
    {
      return 0;
    }

    private IslandsEnvironmentObjects.MaxPlaces GetPlace(IslandTypes island)
    {
      return default(IslandsEnvironmentObjects.MaxPlaces);
    }

    public List<IslandsEnvironmentObjects.Trashes> GetAvailableTrash()
    {
      return default(List<IslandsEnvironmentObjects.Trashes>);
    }

    /// <summary>
    /// Private, so only this asset reads the limits through the public getters.
    /// </summary>
    [Serializable]
    private class MaxPlaces
    {
      public IslandTypes ForIsland;

      public int MaxEnemy;

      public int MaxTrash;

      public int MaxContainer;
    }

    /// <summary>
    /// Public because GetAvailableTrash hands these entries to callers.
    /// </summary>
    [Serializable]
    public class Trashes
    {
      public string Uid;

      /// <summary>
      /// Stored as a whole number, not a fraction.
      /// </summary>
      public int Probability;
    }
  }
}
