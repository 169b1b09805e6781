/*
 * Makes a storage of random prizes for a drop container once, then keeps returning it.
 * GetContainer creates the storage through the containers factory under the drop container's ID.
 * It fills the storage with a level-scaled number of items picked from the prize list and caches
 * it. Main and Storage both read through GetContainer, and Storage also writes the first funded
 * box's shop values into the storage.
 */
using Containers;
using Containers.Controllers;
using DropContainers.Resource;
using Survival.Windows.Panels;
using Things.Models;
using UnityEngine;
using Zenject;

namespace DefaultNamespace.ModernShop.FundedBox
{
    public class FundedBoxContainer
    {
        public const int MAX_PRIZES = 12;

        private readonly DropContainersData _dropContainers;
        private readonly Items _itemsDb;
        private readonly ExperienceManager _experienceManager;
        private readonly ContainersFactory _containersFactory;
        private IStorage _storage;
        
        public IStorage GetContainer(){
            if (_storage != null) return _storage;
            
            _storage = _containersFactory.CreateData(_dropContainers.ID.ToString(), MAX_PRIZES);
            
            var prize = _dropContainers.Prize;

            // Получаем количество призов из данных
            int amountPrize = GetAmountPrizeForLevel(_experienceManager.PlayerLevel);
            if (amountPrize > MAX_PRIZES)
                amountPrize = MAX_PRIZES;

            // Формируем вывод
            int prizeIndex;
            for (int i = 0; i < amountPrize; i++){
                // Picks with replacement, so one uid can fill several slots; the int overload of
                // Random.Range excludes its upper bound.
                prizeIndex = Random.Range(0, prize.Length);
                // Nonpositive durability becomes 1; the amount is 1 to StackSize inclusive, or 1
                // when StackSize is not positive.
                _storage.Add(new Item
                {
                    Uid = prize[prizeIndex],
                    Durability = _itemsDb[prize[prizeIndex]].Durability > 0 ? _itemsDb[prize[prizeIndex]].Durability : 1,
                    Amount = _itemsDb[prize[prizeIndex]].StackSize > 0 ? Random.Range(1, _itemsDb[prize[prizeIndex]].StackSize + 1) : 1,
                });
            }

            return _storage;
        }

        private int GetAmountPrizeForLevel(int userLevel){
            // Truncates 1.3 times the level: level 3 gives 3.9, so 3; level 10 gives 13, later
            // clamped to 12; level 0 gives 0, raised to 1.
            int valuePrize = (int)(userLevel + userLevel * 0.3f);
            return valuePrize < 1 ? 1 : valuePrize;
        }

        public string GetNextItem(int userLevel){
            // One more than the unclamped prize count: level 3 gives 3 + 1, shown as "Another +4".
            int valuePrize = (int)(userLevel + userLevel * 0.3f) + 1;
            return valuePrize < 1 ? "Another +1" : $"Another +{valuePrize}";
        }

        private readonly DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data.AdvancedShopData _shopData;

        /// <summary>
        /// The funded box: its prizes (Main) and its values kept beside them (Storage: its product, icon,
        /// rewards and the prizes given).
        /// </summary>
        public FundedBoxContainer Container => this;

        public IStorage Main => GetContainer();

        public IStorage Storage
        {
            get
            {
                var storage = GetContainer();
                var box = _shopData.FundedBoxes.Count > 0 ? _shopData.FundedBoxes[0] : null;
                // Only the first funded box is used, and its values are written only while
                // Get("iap") returns null, so later reads keep the first ones.
                if (box != null && storage.Get("iap") == null)
                {
                    storage.Set("iap", box.IapId);
                    storage.Set("icon", box.Icon);
                    storage.Set("count", box.Count);
                    storage.Set("reward", string.Join(";", box.Reward ?? new string[0]));
                }

                return storage;
            }
        }

        /// <summary>
        /// The funded box of a product (the shop sells one).
        /// </summary>
        public FundedBoxContainer GetConfigById(string iapUid) => this;
    }
}
