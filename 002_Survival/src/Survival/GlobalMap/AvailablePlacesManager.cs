using Acme.Cloud.DataService.Interfaces;
using Survival.Islands;
using Survival.Islands.Data;
using Survival.GlobalMap.Data;

namespace Survival.GlobalMap
{
  public class AvailablePlacesManager
  {
    /// <summary>
    /// Not readonly, unlike the injected services below.
    /// </summary>
    private AvailablePlaces _places;

    /// <summary>
    /// Readonly: these services are set once and never swapped.
    /// </summary>
    private readonly IDataService _dataService;

    private readonly IslandsSystem _islandsSystem;

    private readonly IslandsGenerator _islandsGenerator;

    /// <summary>
    /// Static, so callers can read the key without an instance.
    /// </summary>
    public static string SaveKey
    {
      get
        {
            return null;
        }
    }

    public AvailablePlaces Places
    {
      get
        {
            return null;
        }
    }

    private void TryOpenIsland(string quest)
    {
    }

    public void Save()
    {
    }

    public void Load()
    {
    }

    public void Clear()
    {
    }

    public void AddFirstPlaces()
    {
    }

    /// <summary>
    /// Checks the given island index.
    /// </summary>
    public bool IslandIsOpen(Index island)
    {
      return false;
    }

    /// <summary>
    /// Takes the same island index type as IslandIsOpen.
    /// </summary>
    public void VisitIsland(Index island)
    {
    }

    public override string ToString()
    {
      return default(string);
    }

  }
}
