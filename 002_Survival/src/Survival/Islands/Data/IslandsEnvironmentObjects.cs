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
      return GetPlace(type)?.MaxEnemy ?? 0;
    }

    public int GetMaxTrashPlacesForIsland(IslandTypes type)
    {
      return GetPlace(type)?.MaxTrash ?? 0;
    }

    public int GetMaxContainerPlacesForIsland(IslandTypes type)
    {
      return GetPlace(type)?.MaxContainer ?? 0;
    }

    /// <summary>
    /// The limits of the island type; none (no places) when the type has no entry.
    /// </summary>
    private IslandsEnvironmentObjects.MaxPlaces GetPlace(IslandTypes island)
    {
      return Array.Find(_maxPlaces ?? new MaxPlaces[0], x => x.ForIsland == island);
    }

    /// <summary>
    /// Every trash that may lie on islands, each with a chance above zero.
    /// </summary>
    public List<IslandsEnvironmentObjects.Trashes> GetAvailableTrash()
    {
      return new List<IslandsEnvironmentObjects.Trashes>(Array.FindAll(_trashes ?? new Trashes[0], x => x.Probability > 0));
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

      /// <summary>
      /// How many of it an island gets.
      /// </summary>
      public Survival.Helpers.Range Count;
    }

    [SerializeField]
    private IslandDropContainers _dropContainers = new IslandDropContainers();

    public IslandDropContainers DropContainers => _dropContainers;
  }
}
