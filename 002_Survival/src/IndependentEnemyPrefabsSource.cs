/*
 * Loads the prefab for a uid from the Resources folder Independent.
 */
using UnityEngine;

public class IndependentEnemyPrefabsSource : IIndependentEnemyPrefabsSource
{
    public GameObject Get(string uid)
    {
        return Resources.Load<GameObject>("Independent/" + uid);
    }
}
