/*
 * Supplies the dublon balance to a counter view. It remembers the old and new balance from the
 * latest Refresh signal and reports them as the values to count between. Zenject calls the
 * injected Listen method to subscribe, and Dispose removes that subscription.
 */
using System;
using Dublons.Signals;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Survival.Helpers.DelayCounter
{
    public class DublonCounterManager : IDelayCounterWithClick
    {
        private readonly DublonSignals _dublonSignals;

        private readonly Acme.Gui.Controllers.WindowsController _windows;

        private int _oldDublons;
        private int _newDublons;

        public TypeDelayCounter Type => TypeDelayCounter.Dublons;

        private void OnDublonRefresh(int oldDublons, int newDublons)
        {
            _oldDublons = oldDublons;
            _newDublons = newDublons;
        }

        /// <summary>
        /// True only when the latest refresh changed the balance.
        /// </summary>
        public bool IsNeedCount() => _oldDublons != _newDublons;

        public float GetOldValue() => _oldDublons;

        public float GetNewValue() => _newDublons;

        public void Click() { }

        public void Dispose() => _dublonSignals.Refresh.RemoveListener(OnDublonRefresh);

        /// <summary>
        /// Listens to the balance's changes from its creation (the lost constructor's part).
        /// </summary>
        [Zenject.Inject]
        private void Listen() => _dublonSignals.Refresh.AddListener(OnDublonRefresh);
    }
}
