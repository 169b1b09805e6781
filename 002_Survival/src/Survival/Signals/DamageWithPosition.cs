using UnityEngine;

namespace Survival.Signals
{
    /// <summary>
    /// The player took damage of a kind and amount from a position.
    /// </summary>
    public class DamageWithPosition : Signal<string, int, Vector3>
    {
        /// <summary>
        /// Tells where a hit came from; its amount went with the damage itself.
        /// </summary>
        public void Invoke(Vector3 position, string kind) => Invoke(kind, 0, position);

        /// <summary>
        /// An enemy's hit from where it stands.
        /// </summary>
        public void Fire(int damage, Survival.Ai.Enemy.Models.EnemyIndex from, GameObject by, object reason, Vector3 position) =>
            Invoke(from?.Uid, damage, position);
    }
}
