using System.Collections.Generic;
using System.Linq;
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
        /// Whether the container holds the ingredients of that many orders.
        /// </summary>
        public bool Check(Recipe recipe, int amount)
        {
            return recipe.Ingredients.All(x => _container.Count(x.ThingType) >= x.Quantity * amount);
        }

        /// <summary>
        /// Takes the order's ingredients from the container.
        /// </summary>
        public void Apply(Recipe recipe, int amount)
        {
            foreach (var ingredient in recipe.Ingredients)
                _container.Remove(ingredient.ThingType, ingredient.Quantity * amount);
        }

        /// <summary>
        /// Takes the ingredients and queues the order; the first one starts at once.
        /// </summary>
        public void Enqueue(Recipe recipe, int amount)
        {
            Apply(recipe, amount);
            _queue.Add(new Product(recipe) { Amount = amount, Timestamp = GetTimestamp() });
            OnCraftStart.Invoke();
            if (Current == null)
                Pop();
        }

        public void Dequeue(int index = 0)
        {
       
        }

        private void Pop()
        {
            Current = _queue.FirstOrDefault();
            if (Current == null)
                return;
            _queue.RemoveAt(0);
            Progress = 0f;
            Total = Current.Recipe.Time;
        }

        /// <summary>
        /// Never paused, so the stepping driver always advances this queue.
        /// </summary>
        public bool IsPaused => false;

        /// <summary>
        /// Advances the order in progress; done, its result goes to the container and the next starts.
        /// </summary>
        public void Step()
        {
            if (Current == null)
                return;
            Progress += Time.deltaTime;
            if (Progress < Total)
                return;
            _container.Put(Current.Recipe.Result.ThingType, Current.Recipe.Result.Quantity * Current.Amount);
            _onItemCrafted.Invoke();
            Pop();
        }

        /// <summary>
        /// One queued order: the recipe, how many to make, and its timestamp.
        /// </summary>
        public class Product
        {
            public long Timestamp;
            public int Amount;
            public readonly Recipe Recipe;

            public Product(Recipe recipe)
            {
                Recipe = recipe;
            }
        }

        /// <summary>
        /// The time now, in seconds.
        /// </summary>
        public long GetTimestamp()
        {
            return System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();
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
