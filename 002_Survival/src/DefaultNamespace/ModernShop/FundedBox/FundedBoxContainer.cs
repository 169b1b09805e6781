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
            int amountPrize = GetAmountPrizeForLevel(_experienceManager.UserLevel);
            if (amountPrize > MAX_PRIZES)
                amountPrize = MAX_PRIZES;

            // Формируем вывод
            int prizeIndex;
            for (int i = 0; i < amountPrize; i++){
                prizeIndex = Random.Range(0, prize.Length);
                _storage.Add(new Item
                {
                    ID = prize[prizeIndex],
                    Durability = _itemsDb[prize[prizeIndex]].Durability > 0 ? _itemsDb[prize[prizeIndex]].Durability : 1,
                    Amount = _itemsDb[prize[prizeIndex]].MaxStack > 0 ? Random.Range(1, _itemsDb[prize[prizeIndex]].MaxStack + 1) : 1,
                });
            }

            return _storage;
        }

        private int GetAmountPrizeForLevel(int userLevel){
            int valuePrize = (int)(userLevel + userLevel * 0.3f);
            return valuePrize < 1 ? 1 : valuePrize;
        }

        public string GetNextItem(int userLevel){
            int valuePrize = (int)(userLevel + userLevel * 0.3f) + 1;
            return valuePrize < 1 ? "Another +1" : $"Another +{valuePrize}";
        }
    }
}
