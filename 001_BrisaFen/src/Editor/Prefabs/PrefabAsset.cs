/*
 * A serializable record of a prefab asset's guid, its path and the guids it references, with
 * lookups by guid and a JSON form of the reference list. Asset path and guid resolution go through
 * two static delegates, which must be assigned from outside before they are used.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;
using BrisaFen.Serialization;

namespace BrisaFen.Editor.Prefabs
{
  [Serializable]
  public class PrefabAsset
  {
    /// <summary>
    /// Invoking either delegate while it is unassigned throws a NullReferenceException.
    /// ReferenceCollection.ToString also calls GetAssetPath.
    /// </summary>
    public static Func<GameObject, string> GetAssetPath;
    public static Func<string, string> AssetPathToGUID;

    [SerializeField] string _guid;
    public string Guid { get => _guid; private set => _guid = value; }

    [SerializeField] string _path;
    public string Path { get => _path; private set => _path = value; }

    [SerializeField] string[] _references;
    public string[] References { get => _references; private set => _references = value; }

    /// <summary>
    /// Matches on the exact guid string. References must be non-null here, unlike in ToJson, which
    /// treats null as empty.
    /// </summary>
    public bool HasReferenceTo(PrefabAsset asset)
    {
      return References.Contains(asset.Guid);
    }

    public bool HasReferenceTo(string assetGuid)
    {
      return References.Contains(assetGuid);
    }

    /// <summary>
    /// The references object names each stored guid (with an empty object), e.g.
    /// {"references": {"a1": {}}}; with none stored it is {"references": {}}.
    /// </summary>
    public JsonObject ToJson()
    {
      JsonObject references = new JsonObject((References ?? new string[0]).Select(guid => new KeyValuePair<string, JsonObject>(guid, new JsonObject())).ToArray());
      return new JsonObject(
          new KeyValuePair<string, JsonObject>(nameof(references), references)
      );
    }

    List<string> FindNestedPrefabs(GameObject asset)
    {
      var parents = new ReferenceCollection();
      parents.Add(asset);
      for (var i = 0; i < parents.Count; i++)
      {
        Debug.Log($"Parent of {asset.name} found: {GetAssetPath(parents[i])}");
      }
      return new List<string>();
    }
  }
}
