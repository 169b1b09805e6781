namespace Survival.Signals
{
    /// <summary>
    /// The player took damage: whether it is active, its kind and amount.
    /// </summary>
    public class Damage : Signal<bool, string, int>
    {
        /// <summary>
        /// An enemy's hit: the player takes its damage, of the enemy's kind.
        /// </summary>
        public void Fire(int damage, Survival.Ai.Enemy.Models.EnemyIndex from, UnityEngine.GameObject by, object reason) =>
            Invoke(true, from?.Uid, damage);
    }
}
