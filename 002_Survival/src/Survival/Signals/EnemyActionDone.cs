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

        private readonly System.Collections.Generic.Dictionary<System.Action<string>, System.Action<string, TypeEndAction>> _byUid =
            new System.Collections.Generic.Dictionary<System.Action<string>, System.Action<string, TypeEndAction>>();

        /// <summary>
        /// Hears the uid of each enemy's finished action.
        /// </summary>
        public void Listen(System.Action<string> listener)
        {
            if (!_byUid.ContainsKey(listener))
                Listen(_byUid[listener] = (uid, type) => listener(uid));
        }

        public void Unlisten(System.Action<string> listener)
        {
            if (_byUid.Remove(listener, out var heard))
                Unlisten(heard);
        }
    }
}
