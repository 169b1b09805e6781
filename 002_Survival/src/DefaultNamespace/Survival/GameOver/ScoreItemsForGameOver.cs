/*
 * Gathers the player's containers for game-over handling and hands the combined inventory on as
 * items to drop. Zenject calls Init because of its Inject attribute. Init copies
 * PlayerBackpacksManager's PlayerContainer into _overallInventory. PutInDropItemsInventory reads
 * that field through GetContainer and wraps it and its cells in an ItemsForAdd. Because of this,
 * Init must have run before any drop is built.
 */
using System;
using Acme.Cloud.DataService;
using Acme.Cloud.DataService.Interfaces;
using Containers.Controllers;
using Containers.Models;
using Plugins.Extensions.Acme.Market.Controllers;
using Survival.Controllers;
using Survival.Drag.PlayerBackpacks;
using Survival.Models;
using UnityEngine;
using Object = UnityEngine.Object;

namespace DefaultNamespace.Survival.GameOver
{
    public class ScoreItemsForGameOver
    {
        /// <summary>
        /// Marked Serializable so its three public int counters can be serialized together as one
        /// object.
        /// </summary>
        [Serializable]
        public class ItemsForGameOver
        {
            public int InInventory;
            public int InChest;
            public int InInventory5Cells;
        }

        public const string SPECIAL_SUPER_ITEM = "Hook";
        public const string SAVED_ITEMS_QUANTITY = "saved.items.quantity.for.game.over";

        private readonly StackContainer _backpack;
        private readonly StackContainer _belt;
        private readonly StackContainer _equipment;

        private readonly IDataService _dataService;

        private readonly StationManager _stationManager;

        private readonly PlayerBackpacksManager _playerBackpacksManager;

        private readonly ContainersFactory _containersFactory;
        
        /// <summary>
        /// Not readonly because Init assigns it after construction. It stays null until Zenject has
        /// run Init.
        /// </summary>
        private StackContainer _overallInventory;

        private StackContainer GetContainer()
        {
            return _overallInventory;
        }

        public void ScoreQuantity()
        {
        }

        private int GetItemsIn5Cells()
        {
            var sum = 0;

            return sum;
        }

        public void ClearThingsInventory()
        {
        }

        public void ClearAllThingsInventory()
        {
        }

        public void ClearAfter5CellsInventory()
        {
        }

        public void ClearAllThingsChest()
        {
        }

        /// <summary>
        /// If Init has not run yet, container is null and reading container.Cells throws a
        /// NullReferenceException.
        /// </summary>
        public ItemsForAdd PutInDropItemsInventory()
        {
            var container = GetContainer();
            container = _overallInventory;
            var itemsForAdd = new ItemsForAdd
            {
                Container = container,
                Cells = container.Cells
            };
            return itemsForAdd;
        }

        /// <summary>
        /// The lost constructor: the overall inventory is the player's combined container.
        /// </summary>
        [Zenject.Inject]
        private void Init()
        {
            _overallInventory = _playerBackpacksManager.PlayerContainer;
        }
    }
}
