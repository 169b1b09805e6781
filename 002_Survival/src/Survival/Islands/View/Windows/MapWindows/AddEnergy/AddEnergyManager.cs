/*
 * Runs a popup that adds one Boost point to the player, either for ENERGY_COST dublons or after an
 * advertisement succeeds. Show fills the view with the player's dublon balance, the start value of
 * the Boost effect and the price. Listen wires the view's video, money and close buttons to the
 * handlers here. Every handler closes the window by invoking OnBack right after starting its
 * action, so any Boost arrives later through a callback.
 */
using DefaultNamespace;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Advertising.Enums;

using Survival.Controllers;
using Dublons.Signals;
using Survival.Scales.DataBase;
using Survival.Signals;

using UnityEngine;

using Zenject;

namespace Survival.Islands.View.Windows.MapWindows.AddEnergy
{
    public class AddEnergyManager : AbstractWindowManager, IPopUp
    {
        /// <summary>
        /// Price in dublons for one Boost point; Show also passes it to the view as the dublon
        /// amount.
        /// </summary>
        private const int ENERGY_COST = 25;
        /// <summary>
        /// Tag handed both to the advertisement and to the dublon removal.
        /// </summary>
        private const string BOOST_SIGNAL = "EnergyBoost";
        private const string BOOST_MAX_SIGNAL = "EnergyBoostMax";
        
        private readonly AddEnergyView _view;
        private readonly PlayerManager _playerManager;
        private readonly AdvertiseShow _advertise;
        private readonly DublonSignals _dublonSignals;
        private readonly Acme.Gui.Signals.OnBack _onBack;
        private readonly CharacteristicChanged _characteristicChanged;
        private readonly EffectsData            _effectsData;
        
        public override void Show()
        {
            base.Show();
            
            // The ?? 0 shows +0 when GetOnStart returns no Boost effect.
            _view.SetMyMoney(_playerManager.GetPlayerJson().Dublon, _effectsData.GetOnStart(nameof(TypeCharacteristicChange.Boost))?.Value ?? 0, ENERGY_COST);
        }
        
        public override void Listen()
        {
            _view.Listen(OnVideo, OnMoney, Close);
        }

        private void OnMoney()
        {
            // With 25 or more dublons the purchase goes through RemoveDublons; with fewer, an
            // advertisement is requested under the same tag, with callbacks that do nothing here.
            if(_playerManager.GetPlayerJson().Dublon >= ENERGY_COST) OnSuccessDublons();
            else _advertise.ShowAdvertisement(onSuccessDublon: () => { }, onFaild: () => { }, onNotAvailable: () => { }, onNotWatched: () => { }, BOOST_SIGNAL);
            
            Close();
        }
        
        private void OnVideo()
        {
            // Only Result.Success leads to a Boost; the other three outcomes also reach
            // OnVideoShow and stop there.
            _advertise.ShowAdvertisement(onSuccessDublon: () => { OnVideoShow(Result.Success); },
                onFaild: () => { OnVideoShow(Advertising.Enums.Result.Faild); },
                onNotAvailable: () => { OnVideoShow(Advertising.Enums.Result.NotAvailable); },
                onNotWatched: () => { OnVideoShow(Result.NotWatched); }, BOOST_SIGNAL);

            Close();
        }
        
        private void OnVideoShow(Result result) 
        { 
            if (result == Result.Success) OnSuccessVideo(); 
        }
        
        /// <summary>
        /// OnSuccessVideo is the callback for RemoveDublons, so paying and watching grant the Boost
        /// through the same method.
        /// </summary>
        private void OnSuccessDublons() => _dublonSignals.RemoveDublons(ENERGY_COST, BOOST_SIGNAL, OnSuccessVideo);
        /// <summary>
        /// Adds 1 to the Boost characteristic.
        /// </summary>
        private void OnSuccessVideo() => _characteristicChanged.Summ(value: 1, type: TypeCharacteristicChange.Boost);
        private void Close() => _onBack.Invoke();
    }
}
