using System;
using Acme.Analytics;
using Containers;
using Containers.Models;
using DefaultNamespace;
using DG.Tweening;
using Manufactures;
using Spreadsheets.Time;
using Statistics.Signals;
using Survival.Controllers.Processes;
using Survival.Signals;
using Things.Models;
using UnityEngine;
using Zenject;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

namespace Survival.Models
{
    public class StationInstance
    {
        /// <summary>
        /// Storage summary for the station. None is the default value, so it is the state before
        /// anything has been set.
        /// </summary>
        public enum StoragesStateEnum
        {
            None,
            Empty,
            FilledOut
        }


        /// <summary>
        /// These are not readonly, unlike the other station fields.
        /// </summary>
        private bool _isStart;

        private int _calculateSteps;
        public readonly string Uid;

        private readonly Station _station;

        public readonly IStorage StorageInput;
        public readonly IStorage StorageOutput;

        /// <summary>
        /// Numeric entries of the station. _timestamp and _currentReciept hold single entries of
        /// the same type.
        /// </summary>
        public readonly LongEntry[] Data;
        public readonly StringEntry[] StringData;

        private readonly AnalyticsManager _analitics;
        private readonly StatisticsAdd _statisticsAdd;

        private readonly ProcessesWindowsStarter _processesStarter;

        private readonly AddItemGroup _addItem;

        private readonly LongEntry _timestamp;

        private readonly LongEntry _currentReciept;

        private readonly BaseTimeProvider _timeProvider;

        public readonly IManufacture Manufacture;

        public readonly Heat Heat;

        private StoragesStateEnum _storageState;

        /// <summary>
        /// Listeners receive a StoragesStateEnum value.
        /// </summary>
        public event Action<StoragesStateEnum> OnStoregesState;

        public string Name => _station.Name;
        public string Kind => _station.Kind;

        public StationRecipe[] Recipes => _station.Recipes;

        public StationUpgrade[] Upgrades => _station.Upgrades;

        public int[] Costs => _station.Costs;

        public int CalculateSteps => _calculateSteps;

        /// <summary>
        /// Only this class can change the state; outside code can only read it.
        /// </summary>
        public StoragesStateEnum StoragesState
        {
            get
            {
                return _storageState;
            }
            private set
            {
                _storageState = value;
            }
        }

        private void OnPutItem()
        {
            
        }

        public void Unlisten()
        {

        }

        private void CheckFill()
        {
            
        }

        private void ReturnItemsToBackPack()
        {
            
        }

        public void OnCraft(string uid, int amount)
        {
            
        }

        public void SetReciept()
        {
            
        }

        private void CheckStorages(params IStorage[] storages)
        {
            
        }

        /// <summary>
        /// The storages to check are passed as params, so callers can pass any number, including
        /// none. In that case the result stays Empty, the starting value.
        /// </summary>
        public StoragesStateEnum IsEmptyStorages(params IStorage[] storages)
        {
            var storagesState = StoragesStateEnum.Empty;
            
            return storagesState;
        }

        public void Refresh(long timestamp)
        {
            
        }
        
        public void SetRecipe(int index)
        {

        }

        private void Execute(int delta)
        {
            
        }

        public void AddTime(long time)
        {
            
        }

        /// <summary>
        /// indexCell picks one cell. GetAmountCells gives the number of cells.
        /// </summary>
        public long GetTime(int indexCell)
        {
            
            return 0;
        }

        public int GetAmountCells()
        {
            return 0;
        }

        /// <summary>
        /// The result is a long number of seconds, so large totals do not overflow an int.
        /// </summary>
        public long GetRemainingTimeInSeconds(int indexCell)
        {
            var time = 0L;
            
            return time;
        }

        public string GetItemInOutput(int index)
        {
            return string.Empty;
        }
    }
}
