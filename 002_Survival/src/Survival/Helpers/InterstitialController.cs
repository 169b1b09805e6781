/*
 * Gates interstitial ads on two screens: the backpack screen may show one only when at least
 * thirty minutes have passed since the last backpack showing, while the return-to-island screen
 * shows or preloads without any gate. The last backpack show time is kept in _time as
 * DateTimeOffset ticks. It is read from the data service in Initialize and written back on every
 * backpack show, so Initialize must run before the gate is checked. Each path logs an analytics
 * action before asking the advertiser.
 */
using System;
using Acme.Cloud.DataService.Interfaces;
using Adrvertise;
using Advertising.Enums;
using DefaultNamespace;
using JetBrains.Annotations;
using Statistics;
using Spreadsheets.Time;
using Statistics.Signals;
using Zenject;

namespace Survival.Helpers
{
    [UsedImplicitly]
    public class InterstitialController : IInitializable
    {
        /// <summary>
        /// 30 minutes × 60 seconds × 10,000,000 ticks per second = 18,000,000,000 ticks, the gap
        /// the backpack gate demands.
        /// </summary>
        private const long TIME_TO_NEXT_ADV = 30/*Минимум 30 мин*/ * 60 /*сек*/ * 10000000L;
        private const string NEXT_ADV_TIME_KEY = "Adv.NextTime";
        
        private readonly AdvertiseShow _advertise;
        private readonly StatisticsManager _statistics;
        private readonly IDataService _dataService;
        private readonly AnalyticsRaft _analyticsRaft;
        private readonly BaseTimeProvider _timeProvider;
        private long _time;

        /// <summary>
        /// Raised by the completion callback passed to ShowInterstitial.
        /// </summary>
        private int _countInterstitial = 0;

        //---- панель рюкзака

        public void ShowInBackpack()
        {
            if (!IsConditionForBackpack())
            {
                return;
            }

            // The time is stamped and saved before the ad is requested, so the thirty-minute wait
            // starts even if the ad never completes.
            _time = DateTimeOffset.Now.Ticks;
            Save();
            _analyticsRaft.AdvAction(AnalyticsAdvActions.BackpackStess);
            _advertise.ShowInterstitial(nameof(AnalyticsAdvActions.BackpackStess), OnShowInterstitial);
        }

        /// <summary>
        /// Uses the same gate as ShowInBackpack but never stamps the time, so preloading does not
        /// start the wait.
        /// </summary>
        public void PreloadInBackpack()
        {
            if (!IsConditionForBackpack())
            {
                return;
            }

            _analyticsRaft.AdvAction(AnalyticsAdvActions.BackpackStess);
            _advertise.Preload(AdvertiseType.Interstitial);
        }

        private bool IsConditionForBackpack()
        {
            // Now minus the stored ticks; with _time at zero the gap is the whole current tick
            // count, so the check passes.
            var timer = DateTimeOffset.Now.AddTicks(-_time).Ticks;
            return timer >= TIME_TO_NEXT_ADV;
        }
        

        //---- экрана возврата

        public void ShowOnReturnIsland()
        {
            _analyticsRaft.AdvAction(AnalyticsAdvActions.FirstEnterFailBase);
            _advertise.ShowInterstitial(nameof(AnalyticsAdvActions.FirstEnterFailBase), OnShowInterstitial);
        }

        private void OnShowInterstitial()
        {
            _countInterstitial++;
        }

        public void PreloadForIsland()
        {
            _analyticsRaft.AdvAction(AnalyticsAdvActions.FirstEnterFailBase);
            _advertise.Preload(AdvertiseType.Interstitial);
        }
        
        //----

        public void Initialize()
        {
            Load();
        }

        private void Save()
        {
            _dataService.SetLong(NEXT_ADV_TIME_KEY, _time);
            // Besides persisting the time, each saved backpack show adds one to the "interstitial"
            // statistic.
            _statistics.OnAdd("interstitial", 1);
        }

        private void Load()
        {
            _time = _dataService.GetLong(NEXT_ADV_TIME_KEY);
        }

        /// <summary>
        /// The backpack's interstitial is loaded again for its next showing.
        /// </summary>
        public void ReloadAds() => PreloadInBackpack();
    }
}
