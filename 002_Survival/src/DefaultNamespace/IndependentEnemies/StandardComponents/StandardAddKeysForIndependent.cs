using UnityEngine;


namespace DefaultNamespace.IndependentEnemies.StandardComponents
{
    // ReSharper disable InconsistentNaming
    public enum StandardAddKeysForIndependent
    {
        // ReSharper restore InconsistentNaming
        AttackAnimationDelay
    }
}
