using System.Collections.Generic;
using UnityEngine;

namespace ModernShop.LootBox
{
    /// <summary>
    /// The things the game-over offers ask the player to buy, by name, and how many are still wanted.
    /// </summary>
    public static class OnGameOverHooksController
    {
        public static readonly HooksData BuyHooksDataNames = new HooksData();

        public class HooksData
        {
            private readonly Dictionary<string, int> _counts = new Dictionary<string, int>();

            public int Count(string name) => _counts.TryGetValue(name, out var count) ? count : 0;

            public void IncreaseCount(string name) => _counts[name] = Count(name) + 1;

            public void DecreaseCount(string name) => _counts[name] = Mathf.Max(0, Count(name) - 1);
        }
    }

    /// <summary>
    /// Tells the tutorial of a thing the player got.
    /// </summary>
    public static class OnGameEvent
    {
        public static void SendTutorialAddItem(string item, int tier) => Debug.Log($"Tutorial: {item} (tier {tier}) added");
    }
}
