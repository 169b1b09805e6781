using UnityEngine;

/// <summary>
/// Where the prefabs of independent enemies come from, by uid.
/// </summary>
public interface IIndependentEnemyPrefabsSource
{
    GameObject Get(string uid);
}
