using GUI.Debug;
using System.Collections.Generic;
using UnityEngine;
using Zenject;
using Acme.Gui;
using Acme.Gui.Windows;
using Acme.Market;
using Acme.Gui.Abstractions;
using Acme.Cloud.DataService.Interfaces;
using Utils.Extentions;
using System;
using Survival.UI;
using Other;
using TMPro;
using static Survival.UI.Market.SubscribeInfo;
using Survival.Signals;
using Survival.Disposables;
using Booster;
using Installers.UnitInterfaces;
using Survival.Widgets.UI.Button;

/// <summary>
/// Tracks premium state from stored subscription expiry dates, one entry per period key.
/// </summary>
public class SubscriptionManager : IInitializable
{
    public enum SubscriptionPeriod
    {
        NONE,
        WEEK,
        MONTH,
        YEAR
    }

    private readonly MarketController _marketController;
    private readonly IDataService _dataService;
    private readonly Installers.OnGetPremium _onGetPremium;
    private readonly Loading _loading;
    private const string SUBSCRIPTION_KEY = "Subscription.premium";
    private SubscriptionPeriod _currentSubscription = SubscriptionPeriod.NONE;
    /// <summary>
    /// Static, so any code can read it without injection; it is only refreshed by UpdateIsPremium.
    /// </summary>
    public static bool IsPremium { get; private set; } = false;
    private bool _isInitialize = false;
    
    public void SubscribePremium(SubscriptionPeriod period, Action<Subscription, Response> onComplete = null)
    {
        _marketController.BuySubscription(GetKey(period), (x, y) =>
        {
            // Stored key is SUBSCRIPTION_KEY plus the product key, e.g.
            // "Subscription.premium_subscribe_1week"; UpdateIsPremium reads the same keys.
            _dataService.Set(SUBSCRIPTION_KEY + GetKey(period), x.expires_date);
            onComplete?.Invoke(x, y);
            _isInitialize = true;
            UpdateIsPremium();
        });
    }

    /// <summary>
    /// NONE maps to an empty string, so its storage key is just SUBSCRIPTION_KEY.
    /// </summary>
    private string GetKey(SubscriptionPeriod period)
    {
        string subscriptionKey = "";
        switch (period)
        {
            case SubscriptionPeriod.WEEK:
                subscriptionKey = "_subscribe_1week";
                break;
            case SubscriptionPeriod.MONTH:
                subscriptionKey = "_subscribe_1month";
                break;
            case SubscriptionPeriod.YEAR:
                subscriptionKey = "_subscribe_1year";
                break;
        }

        return subscriptionKey;
    }

    /// <summary>
    /// Reads the expiry of the period last found active; onComplete is never called.
    /// </summary>
    public DateTime GetPremiumExpired(Action<Subscription, Response> onComplete = null)
    {
        _dataService.Get(SUBSCRIPTION_KEY + GetKey(_currentSubscription), out DateTime day);
        return day;
    }

    public void Subscribe(SubscriptionPeriod period, Action<Subscription, Response> onComplete = null)
    {
        SubscribePremium(period, onComplete);
    }

    public void Restore()
    {
        _marketController.RestorePurchases((x, y) =>
        {
            // Restored entries are keyed by subscription.uid, so they are found by UpdateIsPremium
            // only when uid equals a GetKey value.
            foreach (var subscription in x)
                _dataService.Set(SUBSCRIPTION_KEY + subscription.uid, subscription.expires_date);

            _isInitialize = true;
            UpdateIsPremium();
        });
    }

    public string Price(SubscriptionPeriod period)
    {
        return _marketController.GetBuyItemPrice(GetKey(period));
    }

    public void Unsubscribe(string uid)
    {
        _dataService.Remove(SUBSCRIPTION_KEY + uid);
        _isInitialize = true;
        UpdateIsPremium();
    }

    /// <summary>
    /// Checks week, then month, then year; the first unexpired one wins. Compares against local
    /// time.
    /// </summary>
    private void UpdateIsPremium()
    {
        _dataService.Get(SUBSCRIPTION_KEY + GetKey(SubscriptionPeriod.WEEK), out DateTime day);

        if (day.Ticks > DateTime.Now.Ticks)
        {
            _currentSubscription = SubscriptionPeriod.WEEK;
            IsPremium = true;
        }
        else
        {
            _dataService.Get(SUBSCRIPTION_KEY + GetKey(SubscriptionPeriod.MONTH), out day);

            if (day.Ticks > DateTime.Now.Ticks)
            {
                _currentSubscription = SubscriptionPeriod.MONTH;
                IsPremium = true;
            }
            else
            {
                _dataService.Get(SUBSCRIPTION_KEY + GetKey(SubscriptionPeriod.YEAR), out day);

                if (day.Ticks > DateTime.Now.Ticks)
                {
                    _currentSubscription = SubscriptionPeriod.YEAR;
                    IsPremium = true;
                }
                else
                    IsPremium = false;
            }
        }

        // Listeners are notified on every update, even when the value is unchanged.
        _onGetPremium.NotificateIsPremium(IsPremium);
    }

    public void Load()
    {
        // Loading is registered under SUBSCRIPTION_KEY with 3 as its second argument, and calls
        // Initialize when done.
        _loading.StartLoad(SUBSCRIPTION_KEY, 3, Initialize);
    }

    public void Initialize()
    {
        Restore();
    }
}
