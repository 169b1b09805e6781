/*
 * Keeps the player's islands, regions and anchors and whether each is open, as one AvailablePlaces
 * object stored as JSON under a single data-service key. Load either restores that object or
 * builds the starting state from the islands system. Opening and visiting change the object and
 * write it back at once. Clear drops both the stored key and the copy in memory, so the next Load
 * rebuilds the start state.
 */
using Acme.Cloud.DataService.Interfaces;
using Survival.Islands;
using Survival.Islands.Data;
using Survival.GlobalMap.Data;
using UnityEngine;

namespace Survival.GlobalMap
{
  public class AvailablePlacesManager
  {
    /// <summary>
    /// Null until Load or AddFirstPlaces runs, and again after Clear; while null, IslandIsOpen
    /// answers false, VisitIsland does nothing and ToString returns null.
    /// </summary>
    private AvailablePlaces _places;

    private readonly IDataService _dataService;

    private readonly IslandsSystem _islandsSystem;

    private readonly IslandsGenerator _islandsGenerator;

    public static string SaveKey
    {
      get
        {
            return "available.places";
        }
    }

    public AvailablePlaces Places
    {
      get
        {
            return _places;
        }
    }

    /// <summary>
    /// Opens the islands the quest opens (adding those not yet among the places).
    /// </summary>
    private void TryOpenIsland(string quest)
    {
      foreach (var island in _islandsSystem.Islands)
      {
        // Several islands may share one quest; each match is added if missing, then opened.
        if (island.QuestForOpen != quest)
          continue;
        if (_places.GetIsland(island.Island) == null)
          _places.AddIsland(new PlaceIndex { Index = island.Island });
        _places.SetIslandOpen(island.Island);
      }
      // Saves once after the loop, even when no island matched the quest.
      Save();
    }

    public void Save()
    {
      _dataService.SaveString(SaveKey, JsonUtility.ToJson(_places));
    }

    /// <summary>
    /// The saved places, or the first ones when none are saved.
    /// </summary>
    public void Load()
    {
      // Islands missing from saved JSON are not added here; only a missing key rebuilds from the
      // islands system.
      if (_dataService.HasKey(SaveKey))
        _places = JsonUtility.FromJson<AvailablePlaces>(_dataService.GetObject(SaveKey));
      else
        AddFirstPlaces();
    }

    public void Clear()
    {
      _dataService.RemoveKey(SaveKey);
      _places = null;
    }

    /// <summary>
    /// The map's islands, regions and anchors as they stand at the start: those marked open are open.
    /// </summary>
    public void AddFirstPlaces()
    {
      // Starts from JSON naming three empty arrays, so no island, anchor or region exists yet.
      _places = JsonUtility.FromJson<AvailablePlaces>("{\"_islands\":[],\"_anchors\":[],\"_regions\":[]}");
      foreach (var island in _islandsSystem.Islands)
      {
        _places.AddIsland(new PlaceIndex { Index = island.Island, IsOpen = island.Open });
        // Only the first island of a region creates it, so its open flag comes from that island:
        // with A (region 1, open) before B (region 1, closed), region 1 is open.
        if (_places.GetRegion(island.Region) == null)
          _places.AddRegion(new PlaceInt { UID = island.Region, IsOpen = island.Open });
        // Anchors work the same way and take their owning region from the first island that names
        // them.
        if (_places.GetAnchor(island.Anchor) == null)
          _places.AddAnchor(new PlaceInt { UID = island.Anchor, RegionOwnerUID = island.Region, IsOpen = island.Open });
      }
      Save();
    }

    public bool IslandIsOpen(Index island)
    {
      return _places != null && _places.IslandIsOpen(island);
    }

    public void VisitIsland(Index island)
    {
      if (_places != null && _places.VisitIsland(island))
        Save();
    }

    public override string ToString()
    {
      return _places?.ToString();
    }

  }
}
