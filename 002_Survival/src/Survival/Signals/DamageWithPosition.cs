using UnityEngine;

namespace Survival.Signals
{
    /// <summary>
    /// The player took damage of a kind and amount from a position.
    /// </summary>
    public class DamageWithPosition : Signal<string, int, Vector3>
    {
    }
}
