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

        /// <summary>
        /// The damage as it reaches the player's status: its amount, the status it lowers, kind and whether an
        /// effect dealt it.
        /// </summary>
        private System.Action<DamageValues> _values = _ => { };

        public void Listen(System.Action<DamageValues> listener) => _values += listener;

        public void Unlisten(System.Action<DamageValues> listener) => _values -= listener;

        public void Execute(DamageValues values) => _values(values);
    }
}
