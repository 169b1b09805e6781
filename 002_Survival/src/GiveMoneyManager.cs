/*
 * Gives 10 Donat dublons once per calendar day and opens the give-money popup. For players without
 * premium, it takes 10 back on the next OnTake signal. Initialize subscribes the listeners that
 * LateDispose later detaches.
 */
using Acme.Cloud.DataService.Interfaces;
using Dublons.Signals;
using System;
using Survival.Windows;
using UniRx;
using Zenject;
using Install = Installers;

public class GiveMoneyManager : IInitializable, ILateDisposable
{
    private readonly IDataService _dataService;
    private readonly DublonSignals _dublonSignals;
    private readonly Transitions _transitions;
    private readonly Install.OnGetPremium _onGetPremium;

    private const string LAST_DAY_GIVE = "last.day.give.money";

    public class Transitions
    {
        public readonly Acme.Gui.Signals.OpenSignal<GiveMoneyPopupManager, Action> GiveMoney;
    }

    public void Initialize()
    {
        _onGetPremium.OnIsPremium += OnGetPremium;
        _dataService.Get<System.DateTime>(LAST_DAY_GIVE, date =>
        {
            // Both the day of year and the year are compared, so day 64 of one year does not match
            // day 64 of the next.
            if (System.DateTime.Now.DayOfYear.Equals(date.DayOfYear) && System.DateTime.Now.Year.Equals(date.Year))
                return;

            _dataService.Set(LAST_DAY_GIVE, System.DateTime.Now);
            _dublonSignals.UpdateChild(true);
            GiveMoney();
        });
    }

    private void OnGetPremium(bool cond)
    {
        if (cond)
            return;

        _dublonSignals.OnTake.AddListener(Take);
    }

    private void GiveMoney()
    {
        _dublonSignals.GiveDublons(UI.MoneyType.Donat, 10);
        // The popup's callback undoes the UpdateChild(true) that was set before the gift.
        _transitions.GiveMoney.Trigger(() => _dublonSignals.UpdateChild(false));
    }

    private void Take()
    {
        // Take removes itself before taking, so each OnGetPremium(false) registration takes money
        // at most once.
        _dublonSignals.OnTake.RemoveListener(Take);
        _dublonSignals.Take(UI.MoneyType.Donat, 10);
    }

    public void LateDispose()
    {
        _onGetPremium.OnIsPremium -= OnGetPremium;
        _dublonSignals.OnTake.RemoveListener(Take);
    }
}
