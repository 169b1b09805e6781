/*
 * Runs timed offers from start to end. It loads the saved offers, builds their HUD buttons,
 * updates each offer's state every frame, and opens the matching purchase or video window on a
 * click or when an offer ends. Zenject calls Initialize once and then Tick every frame; Initialize
 * must come first because Tick reads the list that Load creates. Windows are loaded from Resources
 * by the name in TimeOffersGraphics, injected through the container, and buy through the modern
 * shop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Cloud.DataService.Interfaces;
using Acme.Gui.Interfaces;
using DefaultNamespace.ModernShop;
using Spreadsheets.Time;
using Statistics.Signals;
using State.Entities;
using Survival.Widgets.UI.Button;
using TimeOffers.TimeOfferWindows;
using UnityEngine;
using Zenject;

namespace DefaultNamespace.TimeOffers
{
    public class TimeOffersManager : ITickable, IInitializable
    {
        /// <summary>
        /// Saved spawn data: the data-service guid it is stored under, and the last time, in
        /// provider milliseconds, that an offer ended.
        /// </summary>
        [Serializable]
        public class TimeOffersData : TObBase
        {
            public string TimeOffersGuid;
            public long LastSpawnTime = 0;

            public TimeOffersData(string g) : base(g)
            {
            }

            public TimeOffersData() : base(null)
            {
            }
        }

        private const string SAVE_KEY = "time.offers.save";

        private readonly TimeOffersData _data;
        private readonly TimeOffersGraphics _graphics;
        private readonly TimeOfferIconPanelManager _iconPanelManager;
        private readonly IDataService _dataService;
        private readonly ModernShopManager _modernShop;
        private readonly StatisticsAdd _statisticsAdd;
        private readonly DiContainer _di;
        private readonly BaseTimeProvider _timeProvider;
        private readonly TimeOfferHelper _timeOfferHelper;

        private ActiveOffers _activeOffers;
        private readonly List<int> _forDelete;

        /// <summary>
        /// For an ending offer, the window is shown once more before the offer is removed. An
        /// unknown uid is only logged.
        /// </summary>
        private void OnSignalTimeOfferEnd(string uid)
        {
            var offer = _activeOffers.Offers.Find(x => x.Uid == uid);

            if (offer == null)
            {
                Debug.LogError($"{GetType()}. Отсутствует оффер {uid}");
                return;
            }

            OpenWindow(offer);
            EndTimeOffer(offer);
        }

        /// <summary>
        /// Only the first Event-type offer takes the value, and the new state is logged to
        /// statistics. Nothing happens when no Event offer is running.
        /// </summary>
        private void OnEvent(string name, int value)
        {
            var offer = _activeOffers.Offers.FirstOrDefault(x => x.Type == TimeOffer.TimeOfferType.Event);
            if (offer != null)
            {
                offer.CurrentState = value;

                _statisticsAdd.Add(offer.Uid, $"{offer.CurrentState}");
            }
        }

        private void OpenWindow(TimeOffer offer)
        {
            // Graphics are looked up by the offer's Uid, and the prefab path is TimeOffers/Window/
            // followed by the WindowName. A missing entry or prefab is logged and opens nothing.
            var windowInfo = _graphics.Get(offer.Uid);

            if (windowInfo == null)
            {
                Debug.LogError($"Нет информации по окну {typeof(TimeOffer)}, UID {offer.ShopUid}");
                return;
            }

            var windowGo = Resources.Load<GameObject>($"TimeOffers/Window/{windowInfo.WindowName}");

            if (windowGo == null)
            {
                Debug.LogError($"По ссылке TimeOffers/Window/{windowInfo.WindowName} отсутствует prefab");
                return;
            }

            // Video and One_Time offers get the video window with a skip option, and every other
            // type gets the priced window. Island offers also mark their island's popup quest
            // done.
            if (offer.Type is TimeOffer.TimeOfferType.Video or TimeOffer.TimeOfferType.One_Time)
                OpenTimeOfferVideoWindow(offer, windowGo);
            else
                OpenTimeOfferWindow(offer, windowGo);
            if (offer is IslandTimeOffer islandTimeOffer)
                SetIslandQuestComplete(islandTimeOffer.CloudsUid);
        }

        private void OpenTimeOfferVideoWindow(TimeOffer offer, GameObject prefab)
        {
            var go = GameObject.Instantiate(prefab);
            var window = go.GetComponent<TimeOfferVideoWindow>();
            _di.Inject(window);
            window.SetOffer(offer);

            // Closing without buying hides the window and sets OnClose to close it through the
            // window manager.
            void DisableAction()
            {
                window.Hide();
                CloseWindow(window);
            }

            // Skipping buys the offer through the shop; the skip statistic is logged only in the
            // purchase callback.
            void SkipAction()
            {
                window.Hide();
                _modernShop.BuyWithTimeOffer(offer.ShopUid,
                    () => { _statisticsAdd.Add(offer.Uid, $"{offer.CurrentState}_skip"); });

                CloseWindow(window);
            }

            window.Setup(offer.Reward, offer.VideoLink, SkipAction, DisableAction);

            GameWindowManager.Instance.ShowWindow(window);
        }

        private void OpenTimeOfferWindow(TimeOffer offer, GameObject prefab)
        {
            var go = GameObject.Instantiate(prefab);
            var window = go.GetComponent<TimeOfferWindow>();
            _di.Inject(window);
            window.SetOffer(offer);

            // The buy statistic is logged before the purchase. On success, the window is closed,
            // the offer's OnBuy runs with the container, and OnClose is set.
            void Action()
            {
                _statisticsAdd.Add(offer.Uid, $"{offer.CurrentState}_buy");
                _modernShop.BuyWithTimeOffer(offer.ShopUid, () =>
                {
                    GameWindowManager.Instance.CloseWindow(window);
                    offer.OnBuy?.Invoke(_di);
                    CloseWindow(window);
                });
            }

            window.Setup(offer.Reward, offer.Price, Action);

            GameWindowManager.Instance.ShowWindow(window);
        }

        private void SetIslandQuestComplete(string uid)
        {
            // Expects the island and its IslandPopup quest to exist; neither lookup result is
            // checked for null.
            var island = State.AllIsland.GetIslandByUid(uid);
            var quest = island.IslandData.GetQuestByType(QuestType.IslandPopup);

            quest.IsCompleted = true;
            quest.IsClaimed = true;
        }

        private void CloseWindow(ITimeOfferWindow window)
        {
            // Only assigns OnClose; the window manager close runs when that callback is invoked.
            window.OnClose = () => { GameWindowManager.Instance.CloseWindow(window); };
        }

        private void EndTimeOffer(TimeOffer offer)
        {
            // The end time is recorded here. When a One_Time offer ends, DeleteOffers resets it to
            // 0 and also removes every One_Time and Video offer.
            _data.LastSpawnTime = _timeProvider.GetConvertedTimestampMilliseconds();

            _activeOffers.Offers.Remove(offer);
            DeleteOffers(offer.Type);
        }

        private void OnButtonClick(string uid)
        {
            Debug.Log($"OnButtonClick {uid}");

            var offer = _activeOffers.Offers.Find(x => x.Uid == uid);

            if (offer == null)
            {
                Debug.LogError($"{GetType()}. Попытка переключения на отсутствующий оффер {uid}");
                return;
            }

            _statisticsAdd.Add($"{offer.Uid}_opened",
                $"{offer.Uid}_opened windows_opened {offer.CurrentState}");

            OpenWindow(offer);
        }

        /// <summary>
        /// Takes the saved state and the offers running, and shows their buttons.
        /// </summary>
        public void Initialize()
        {
            Load();
            CreateButtons();
        }

        private void Load()
        {
            // The active list defaults to empty when nothing is saved, so later code reads Offers
            // without null checks. The spawn data is registered once to get its guid, then read
            // back under that guid.
            _activeOffers = _dataService.Get(SAVE_KEY + ".active", new ActiveOffers { Offers = new List<TimeOffer>() });
            _data.TimeOffersGuid ??= _dataService.SetData(_data, SAVE_KEY);
            _dataService.GetData(_data.TimeOffersGuid, SAVE_KEY);
        }

        private void CreateButtons()
        {
            _iconPanelManager.CreateButtons(_activeOffers.Offers, OnButtonClick);
        }

        public void Tick()
        {
            if (_timeOfferHelper == null)
                return;

            _forDelete.Clear();
            var gameTime = _timeProvider.GetConvertedTimestampMilliseconds();

            for (var i = 0; i < _activeOffers.Offers.Count; i++)
            {
                var offer = _activeOffers.Offers[i];

                // Game time in milliseconds is passed to GetState as whole seconds; for example,
                // 125400 ms becomes 125.
                offer.CurrentState = offer.GetState(_.Instance.CurrentPlayerData, (int)(gameTime / 1000));
            }
        }

        public void DeleteAllOffers()
        {
            _activeOffers.Offers.Clear();
            Save();
            CreateButtons();
        }

        private void DeleteOffers(TimeOffer.TimeOfferType type)
        {
            if (type == TimeOffer.TimeOfferType.One_Time)
            {
                _activeOffers.Offers.RemoveAll(x =>
                    x.Type == TimeOffer.TimeOfferType.One_Time || x.Type == TimeOffer.TimeOfferType.Video);

                _data.LastSpawnTime = 0;
            }

            CreateButtons();
            Save();
        }

        private void Save()
        {
            // Spawn data and the active list are stored under separate keys: SAVE_KEY, and
            // SAVE_KEY followed by .active.
            _dataService.SetData(_data, SAVE_KEY);
            _dataService.Save(SAVE_KEY + ".active", _activeOffers);
        }

        [Serializable]
        private class ActiveOffers
        {
            public List<TimeOffer> Offers;
        }

        /// <summary>
        /// The running game as the offers read it: the current player's data their state is taken from.
        /// </summary>
        private class _
        {
            public static _ Instance { get; } = new _();

            public object CurrentPlayerData;
        }
    }
}
