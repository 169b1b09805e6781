using DefaultNamespace.Survival.Ai.Enemy;

namespace Survival.Signals
{
    /// <summary>
    /// The enemy with this uid finished an action.
    /// </summary>
    public class EnemyActionDone : Signal<string, TypeEndAction>
    {
        /// <summary>
        /// The enemy with this uid finished its action.
        /// </summary>
        public void Fire(string uid) => Fire(uid, TypeEndAction.Done);

        public void Invoke(string uid) => Fire(uid);
    }
}
