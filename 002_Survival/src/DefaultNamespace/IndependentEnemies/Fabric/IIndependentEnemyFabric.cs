/*
 * Creates and returns an enemy GameObject for the given uid.
 */
using UnityEngine;


namespace DefaultNamespace.IndependentEnemies.Fabric
{
    public interface IIndependentEnemyFabric
    {
        GameObject Create(string uid);
    }
}
