using System.Collections.Generic;
using Acme.Analytics;
using Containers.Controllers;
using Spreadsheets.Stepables;
using Survival.Signals;
using Things.Models;
using UnityEngine;
using Zenject;

namespace Things
{
    /// <summary>
    /// Queue of crafting orders advanced by Step; Current is the order in progress, null when
    /// nothing is being crafted.
    /// </summary>
    public class CraftingQueue : IStepable
    {
        public Product Current { get; private set; } = null;
        public float Progress { get; private set; } = 0f;
        public float Total { get; private set; } = 0f;

        public int Length => _queue.Count;

        private long _first;
        private int _amount;
        private long _time;

        private readonly AnalyticsManager _analytics;
        /// <summary>
        /// Raised when an order finishes, so listeners learn about crafted items.
        /// </summary>
        private readonly ItemCrafted _onItemCrafted;
        private readonly List<Product> _queue;
        private readonly StackContainer _container;

        /// <summary>
        /// Always reports false here, so callers treat every recipe and amount as not craftable.
        /// </summary>
        public bool Check(Recipe recipe, int amount)
        {
            return false;
       
        }

        public void Apply(Recipe recipe, int amount)
        {
       
        }

        public void Enqueue(Recipe recipe, int amount)
        {
       
        }

        public void Dequeue(int index = 0)
        {
       
        }

        private void Pop()
        {
       
        }

        /// <summary>
        /// Never paused, so the stepping driver always advances this queue.
        /// </summary>
        public bool IsPaused => false;

        public void Step()
        {
       
        }

        /// <summary>
        /// One queued order: the recipe, how many to make, and its timestamp.
        /// </summary>
        public class Product
        {
            public long Timestamp;
            public int Amount;
            public readonly Recipe Recipe;
        }

        /// <summary>
        /// Always returns zero here.
        /// </summary>
        public long GetTimestamp()
        {
            return 0;
        }

        /// <summary>
        /// Raised when a craft starts.
        /// </summary>
        public readonly CraftStart OnCraftStart = new CraftStart();

        public class CraftStart : Signal
        {
        }
    }
}
