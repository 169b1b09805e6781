using Survival.Ai.Targets.TargetRealisations;
using Survival.Signals;

namespace Survival.Ai.Targets
{
    /// <summary>
    /// A target for the enemies was born.
    /// </summary>
    public class EnemyTargetCreate : Signal<IEnemyTarget>
    {
        /// <summary>
        /// Sets a bait of the item where it is placed (moved up or down by the offset) and tells of
        /// it as a new target; it works at once unless it waits for a click.
        /// </summary>
        public BaitEnemyTarget Target(string uid, UnityEngine.Vector3 position, System.Action<UnityEngine.GameObject> onActivate,
            bool waitClick, float offset = 0f, System.Action<IEnemyTarget> onDestroy = null)
        {
            var bait = new UnityEngine.GameObject(uid).AddComponent<BaitEnemyTarget>();
            bait.transform.position = position + UnityEngine.Vector3.up * offset;
            bait.ListenOnDestroy(onDestroy);
            Invoke(bait);
            if (!waitClick)
                onActivate?.Invoke(bait.gameObject);
            return bait;
        }

        public BaitEnemyTarget Target(string uid, UnityEngine.GameObject place, System.Action<UnityEngine.GameObject> onActivate, bool waitClick) =>
            Target(uid, place.transform.position, onActivate, waitClick);
    }
}
