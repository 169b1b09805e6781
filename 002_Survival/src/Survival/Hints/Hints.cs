using Survival.Models;
using System;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Survival.Hints
{
  [CreateAssetMenu(fileName = "Hints", menuName = "Survival/Hints/Data", order = 1)]
  public class Hints : DownloadableScriptableObject
  {
    [SerializeField]
    private Hint[] _hints;

    /// <summary>
    /// No SerializeField, so this array is never saved in the asset and exists only at runtime.
    /// </summary>
    private string[] _orderedHints;

    public void Initialize()
    {
    }

    /// <summary>
    /// Lookup by integer index into the hints.
    /// </summary>
    public string Get(int index)
    {
      return default(string);
    }

    public string GetRandom()
    {
      return default(string);
    }
  }
}
