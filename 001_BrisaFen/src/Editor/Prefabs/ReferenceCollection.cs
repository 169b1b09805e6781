/*
 * A serializable ordered list of GameObjects tied to a Prefab. It can add entries, where Add keeps
 * them distinct, remove them, prune null entries, compare two lists in order, and replace entries
 * in place through a validation function supplied by the caller. Two cache properties let callers
 * store a validation result and an id; nothing in this class reads them.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using System;
using System.Linq;

namespace BrisaFen.Editor.Prefabs
{
  [Serializable]
  public sealed class ReferenceCollection : IReferenceCollection
  {
    public Prefab Prefab { get; private set; }
    /// <summary>
    /// Each access returns a new instance with its own empty list, so callers never share it.
    /// </summary>
    public static ReferenceCollection None => new ReferenceCollection { _collection = new List<GameObject>() };

    [SerializeField] List<GameObject> _collection;
    public int Count { get => _collection.Count; }
    int _hasCachedValidation = 0;
    bool _cachedGetIsValid = false;

    public bool IsValidCached { get => _cachedGetIsValid; set => _cachedGetIsValid = value; }
    public int CacheId { get => _hasCachedValidation; set => _hasCachedValidation = value; }

    public void SetPrefab(Prefab prefab)
    {
      Prefab = prefab;
    }

    public GameObject this[int index] => _collection[index];

    /// <summary>
    /// Replaces each entry with what validation returns for it; a null result keeps the existing
    /// entry. Example: for [a, b], where validation maps a to a2 and b to null, the list becomes
    /// [a2, b].
    /// </summary>
    public void Validate(Func<GameObject, GameObject> validation)
    {
      var length = _collection.Count;
      for (var i = 0; i < length; i++)
      {
        var cached = _collection[i];
        var g = validation(cached);

        if (g != null)
        {
          _collection[i] = g;
        }
      }
    }

    public GameObject FindObjectWithGuid(Guid guid)
    {
      return _collection.FirstOrDefault(c => c.GetComponent<Guid>() == guid);
    }

    /// <summary>
    /// Equal only when both have the same count and the same object at each index, so order
    /// matters.
    /// </summary>
    public bool Equals(ReferenceCollection other)
    {
      if (Count == other.Count)
      {
        var length = Count;
        for (var i = 0; i < length; i++)
        {
          if (_collection[i] != other._collection[i])
            return false;
        }

        return true;
      }
      else
      {
        return false;
      }
    }

    public override string ToString()
    {
      var str = new StringBuilder();
      foreach (var r in _collection
          .Select(r => PrefabAsset.GetAssetPath(r)))
      {
        str.Append($"{r}\n");
      }
      return str.ToString();
    }

    public bool Contains(GameObject key)
    {
      return _collection.Contains(key);
    }

    /// <summary>
    /// Removes null entries, which for Unity objects include destroyed ones. Stepping i back
    /// rechecks the entry that shifted into the removed slot, so [a, null, null, b] becomes [a, b].
    /// </summary>
    public void Clean()
    {
      for (var i = 0; i < _collection.Count; i++)
      {
        var key = _collection[i];

        if (key == null)
        {
          _collection.RemoveAt(i);
          i--;
        }
      }
    }

    public void Clear()
    {
      _collection.Clear();
    }

    public void Remove(GameObject child)
    {
      Remove(child, false);
    }

    public void Remove(GameObject child, bool destroyGuid)
    {
      _collection.Remove(child);
    }

    public bool Add(GameObject child)
    {
      return Add(child, false);
    }

    /// <summary>
    /// Returns false and leaves the list unchanged when child is already present.
    /// </summary>
    public bool Add(GameObject child, bool keepGuid)
    {
      if (_collection.Contains(child))
        return false;

      _collection.Add(child);
      return true;
    }
  }
}
