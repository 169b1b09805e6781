using Survival.Models;
using System;
using System.Linq;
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

    /// <summary>
    /// The visible hints' uids, in their order.
    /// </summary>
    public void Initialize()
    {
      _orderedHints = (_hints ?? new Hint[0]).Where(hint => hint.Visible).OrderBy(hint => hint.Order).Select(hint => hint.Uid).ToArray();
    }

    /// <summary>
    /// Lookup by integer index into the hints; past the last one it starts again from the first.
    /// Null while there are none.
    /// </summary>
    public string Get(int index)
    {
      if (_orderedHints == null)
        Initialize();
      return _orderedHints.Length == 0 ? null : _orderedHints[(index % _orderedHints.Length + _orderedHints.Length) % _orderedHints.Length];
    }

    public string GetRandom()
    {
      return Get(Random.Range(0, int.MaxValue));
    }
  }
}
