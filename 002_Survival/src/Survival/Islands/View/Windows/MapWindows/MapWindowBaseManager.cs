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

        public override void Listen()
        {
        }
        protected virtual void OnAcceleration()
        {
        }
        protected virtual void OnGo()
        {
        }
        
        private void LowEnergy()
        {
        }
        private void SetEnergy(int valueEnergy)
        {
        }
        private void SetTimes(int acc, int go)
        {
        }
        
        /// <summary>
        /// Setting a null window closes whatever window is shown.
        /// </summary>
        protected void Close()
        {
            _windows.SetWindow(null);
        }

        public void Open(MapWindowValue value)
        {
            _windows.SetWindow(_view);
            _onSwim = value.OnSwim;
            
            _view.togle.isOn = value.IsFastSwimming;
            // Halves the timer speed with integer division but never lets it reach 0; speeds 0 and
            // 1 both become 1, 6 becomes 3.
            _view.timerIsland.SpeedTime = _view.timerIsland.SpeedTime / 2 == 0 ? 1 : _view.timerIsland.SpeedTime / 2;

            // Reuses the stored energy value; nothing here updates it before opening.
            SetEnergy(_energy);
        }
    }
}
