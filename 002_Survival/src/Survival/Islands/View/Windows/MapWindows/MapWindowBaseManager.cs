using System;
using Acme.Gui.Abstractions;
using Acme.Gui.Controllers;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Acme.Localization.Controllers;
using Survival.GlobalMap.Data;
using Survival.GlobalMap.Energy;
using Survival.GlobalMap.Pathway;

namespace Survival.Islands.View.Windows.MapWindows
{
    public class MapWindowBaseManager: AbstractWindowManager, IOpen<MapWindowValue> , IPopUp
    {
        private readonly MapWindowBaseView _view;
        protected readonly LocalizationManager _localization;
        private readonly WindowsController _windows;
        protected readonly EnergyDistributor _energyDistributor;
        private readonly OnBack _onBack;
        private Action<bool> _onSwim;
        protected int _energy;
        private int? _speedTime;

        /// <summary>
        /// Go sets off at the planned speed, acceleration sped up (when the energy for it can be spent);
        /// back and both close buttons close.
        /// </summary>
        public override void Listen()
        {
            _view.Listen(() => Swim(false), () => Swim(true), Close);
            _onBack.Subscribe(Close);
        }
        public override void Unlisten()
        {
            _view.Unlisten();
            _onBack.Unsubscribe(Close);
        }
        private void Swim(bool isSpeedUp)
        {
            if (isSpeedUp && !_energyDistributor.SpendEnergy(_energy))
            {
                LowEnergy();
                return;
            }
            if (isSpeedUp) OnAcceleration();
            else OnGo();
            Close();
            _onSwim?.Invoke(isSpeedUp);
        }
        protected virtual void OnAcceleration()
        {
        }
        protected virtual void OnGo()
        {
        }
        
        /// <summary>
        /// Not enough energy to speed up: only the planned trip is offered.
        /// </summary>
        private void LowEnergy()
        {
            _view.ShowGoButton(true);
        }
        private void SetEnergy(int valueEnergy)
        {
            _view.SetNeededEnergy(valueEnergy);
        }
        private void SetTimes(int acc, int go)
        {
            _view.SetTimes(acc, go);
        }
        
        /// <summary>
        /// Closes the window shown on top.
        /// </summary>
        protected void Close()
        {
            _windows.Close();
        }

        public void Open(MapWindowValue value)
        {
            _windows.Open(this);
            _onSwim = value.OnSwim;
            
            _view.togle.isOn = value.IsFastSwimming;
            // Halves the timer's speed from before the first opening with integer division but never
            // lets it reach 0; speeds 0 and 1 both become 1, 6 becomes 3, on every opening.
            _speedTime ??= _view.timerIsland.SpeedTime;
            _view.timerIsland.SpeedTime = _speedTime.Value / 2 == 0 ? 1 : _speedTime.Value / 2;

            // Reuses the stored energy value; nothing here updates it before opening.
            SetEnergy(_energy);
        }

        protected readonly DistrictOffers _districtOffers;

        /// <summary>
        /// Back closes this window again (after another window took it).
        /// </summary>
        protected void UpdateBackButtonView()
        {
            _onBack.Unsubscribe(Close);
            _onBack.Subscribe(Close);
        }
    }
}
