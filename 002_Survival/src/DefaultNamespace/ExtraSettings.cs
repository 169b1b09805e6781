/*
 * Holds game tuning values in an asset created from the MyFarm/ExtraSettings menu and edited in
 * the inspector: timings, costs, quest data, compass icon orders, and tutorial and tower defence
 * options. Other code reads the public fields directly. The only computed member is storage, which
 * is built from the two inventory fields.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using DefaultNamespace.Compass.Icons;
using DefaultNamespace.Compass.Icons.IconViews;
using DefaultNamespace.ModernQuestsSystem.Daily.DataSource;
using DefaultNamespace.ModernQuestsSystem.SequenceToPrize.Data;
using DefaultNamespace.ModernQuestsSystem.SortQuests;
using MainScreen;
using Other;
using UnityEngine;

namespace DefaultNamespace
{
    [CreateAssetMenu(menuName = "MyFarm/ExtraSettings")]
    public class ExtraSettings : ScriptableObject
    {
        /// <summary>
        /// Header attributes only group fields in the inspector and do not change any values.
        /// </summary>
        [Header("ScanningEnemy")]
        public float TimeForShowHealthBarOnHitEnemy = 1.5f;

        public float TimeFlashSelectedItemInShowQuest = 10f;
        
        public float RadarIconFlashTimePeriodic = 5f;
        public float RadarIconFlashPauseTime = 2f;

        public int DublonEveryDay = 5;

        public int OpenStationCellVideoCount;
        public int CostExtendedProcesses = 10;
        
        public int QuestDoneDelayShow = 1;
        
        [Header("HandTool")]
        public float MaxDistanceDestroyBait = 0.4f;

        [Header("SelectedTraderItem")]
        public string[] StartDublonOffersOld;
        public string[] StartDublonOffersNew;

        [Header("Inventory")]
        public int AddInventorySize;
        public int AddInventoryQuantity;
        public int CostSecondInventory = 100;

        /// <summary>
        /// Cache for storage: it is built on first read and then reused, so later changes to
        /// AddInventoryQuantity or AddInventorySize do not reach it. With quantity 2 and size 20 it
        /// holds add_inventory_0 and add_inventory_1 with 20 cells each; quantity 0 gives an empty
        /// array.
        /// </summary>
        private Containers.IStorage[] _storage;

        /// <summary>
        /// The extra storages the player unlocks: AddInventoryQuantity of them, AddInventorySize cells each.
        /// </summary>
        public Containers.IStorage[] storage => _storage ??= System.Linq.Enumerable.Range(0, AddInventoryQuantity)
            .Select(i => (Containers.IStorage)new Containers.Models.Storage("add_inventory_" + i, AddInventorySize, 0)).ToArray();
        
        [Header("Connection")]
        [SerializeField] private string _serverName;
        public string ServerName => _serverName;

        [Header("Closed blocks")]
        public int DublonsForClosedDrop = 50;

        [Header("Free cooking")]
        public List<string> FreeCookSequenceStations;
        public int StationMinSecondForUpgrade = 60;
        public int StationUpgradeSpeedUpSecondForVideo = 60;
        
        [Header("Daily quests")]
        public ModernDailyQuestData DailyQuestsData;

        public List<ModernQuestsLinkValue> SequenceQuestPrizes;

        public List<AboutSortData> SortQuestsData;

        public List<StationInTutorial> StationsInTutorial;
        
        [Header("New compass")]
        public float MaxDistanceForDropOnLocation = 300;
        public float PixelsCrossHide = 50;
        public List<SettingsForLocationIcon> LocationIconSettings;
        /// <summary>
        /// Three separate orderings of compass icon types, one for each situation named in the
        /// field names.
        /// </summary>
        public List<CompassIconType> PriorityOnRaft;
        public List<CompassIconType> PriorityOutRaft;
        public List<CompassIconType> PriorityOnLocation;

        /// <summary>
        /// A serializable value pair, so lists of it can be shown and saved in the inspector.
        /// </summary>
        [Serializable]
        public class SizeCost
        {
            public int Size;
            public int Cost;
        }
        
        /// <summary>
        /// Links a tier to a duration in seconds.
        /// </summary>
        [Serializable]
        public class ChestTimeByTier
        {
            public TierType Tier;
            public int Seconds;
        }

        /// <summary>
        /// The daily quests of each day, the first of them run on day 0.
        /// </summary>
        public List<DailyQuestData> DailyQuest = new List<DailyQuestData>();

        [Header("Baits")]
        public TutorialsSettings Tutorials = new TutorialsSettings();
        public TowerDefenceSettings TowerDefence = new TowerDefenceSettings();

        /// <summary>
        /// Whether a tutorial's bait waits for a click before it works.
        /// </summary>
        [System.Serializable]
        public class TutorialsSettings
        {
            public bool IsClick;
        }

        /// <summary>
        /// The ground's walkable areas at their heights, where a turret minion bait is set.
        /// </summary>
        [System.Serializable]
        public class TowerDefenceSettings
        {
            /// <summary>
            /// Starts as an empty array rather than null, so it can be looped over at once.
            /// </summary>
            public NavMeshArea[] NavMeshAreas = new NavMeshArea[0];
        }

        [System.Serializable]
        public class NavMeshArea
        {
            public float Height;
        }
    
        /// <summary>
        /// The stations' state is paused (their panels take no orders).
        /// </summary>
        public bool IsStatePaused;

        /// <summary>
        /// A single station slot: a speed-up is paid at once.
        /// </summary>
        public bool IsSingle;
    }
}
