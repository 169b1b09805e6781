using UnityEngine;

namespace Survival.Ai.EnemyShark
{
    /// <summary>
    /// A building the shark may attack.
    /// </summary>
    public class SharkAttackBuilding : MonoBehaviour
    {
    }
}
