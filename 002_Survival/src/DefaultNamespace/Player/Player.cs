using UnityEngine;

namespace DefaultNamespace.Player
{
    /// <summary>
    /// The player's character in the scene; I is the one alive, while there is one.
    /// </summary>
    public class Player : MonoBehaviour
    {
        public static Player I { get; private set; }

        private void Awake()
        {
            I = this;
        }

        private void OnDestroy()
        {
            if (I == this)
                I = null;
        }

        /// <summary>
        /// Told when what the player holds should be shown again.
        /// </summary>
        public event System.Action HandToolUpdated;

        /// <summary>
        /// Puts the player at the position at once.
        /// </summary>
        public void Teleport(Vector3 position)
        {
            transform.position = position;
        }

        public void UpdateHandTool() => HandToolUpdated?.Invoke();

        /// <summary>
        /// The character is alive while it is the scene's player.
        /// </summary>
        public bool IsAlive => I == this;

        /// <summary>
        /// What the player takes, by item uid.
        /// </summary>
        public static void Take(string uid, int amount) => Take(uid, amount, out _);

        public static void Take(string uid, int amount, out System.Collections.Generic.Dictionary<string, int> taken)
        {
            taken = new System.Collections.Generic.Dictionary<string, int>();
            if (string.IsNullOrEmpty(uid) || amount <= 0)
                return;
            taken[uid] = amount;
        }

        /// <summary>
        /// The offers made to the player, numbered in the order they came.
        /// </summary>
        public readonly OfferList Offer = new OfferList();

        public class OfferList
        {
            public readonly System.Collections.Generic.List<global::Survival.Offer> Data = new System.Collections.Generic.List<global::Survival.Offer>();
        }

        /// <summary>
        /// The spends of resources the player needed, the last one last.
        /// </summary>
        public readonly System.Collections.Generic.List<Statistics.BudgetResourceNeedStatistics> ResourceNeedStatistics = new System.Collections.Generic.List<Statistics.BudgetResourceNeedStatistics>();

        public void AddResourceNeedStatistic(Statistics.BudgetResourceNeedStatistics statistic) => ResourceNeedStatistics.Add(statistic);
    }

    public static class IInstance
    {
        /// <summary>
        /// Whether a player character is alive in the scene.
        /// </summary>
        public static bool IsAlive => Player.I != null;
    }
}
