/*
 * Drives the map status bar from the player's characteristics and the current map point. Attach
 * mounts the view under the given parent, writes the stored point's name as the location text, and
 * fetches the Energy and EnergyTimer characteristics. Listen then subscribes to both
 * characteristics and pushes their current values at once, so Attach must have run first. Unlisten
 * drops these subscriptions along with the view's button listeners.
 */
using Acme.Gui.Interfaces;
using Acme.Localization.Signals;
using Il2CppDummyDll;
using Survival.GlobalMap.Data;
using Survival.GlobalMap.MapView.MapGenerator;
using Survival.Scales.Interfaces;
using Zenject;

namespace Survival.GlobalMap.MapView.MapWindowView
{
	// Token: 0x020006FC RID: 1788
	public class MapStatusPanelManager : IPanel
	{
		public string Uid
		{
			get
			{
				return null;
			}
		}

		public void Attach(UnityEngine.Transform parent)
		{
			this._view.Attach(parent);
			this.ChangeLocation(this._point);
			this._energy = this._characteristicManager.GetCharacteristic("Energy");
			this._energyTimer = this._characteristicManager.GetCharacteristic("EnergyTimer");
		}

		public void Detach()
		{
			this._view.Detach();
		}

		public void Listen()
		{
			this._view.ShowShopButton();
			this._energy.Listen(this.OnEnergyChange);
			// Calling the handler right away fills the bar with the present values instead of
			// waiting for the first change.
			this.OnEnergyChange(this._energy.Value, this._energy.Min, this._energy.Max);
			this._energyTimer.Listen(this.OnEnergyTimerChange);
			this.OnEnergyTimerChange(this._energyTimer.Value, this._energyTimer.Min, this._energyTimer.Max);
		}

		private void ChangeLocation(MapPoint point)
		{
			this._point = point;
			this._view.SetLocationText(point.Name);
		}

		private void OnLanguageChange()
		{
			// Reapplies the stored point so that the location label is rewritten from the point's
			// Name, read again.
			this.ChangeLocation(this._point);
		}

		public void Unlisten()
		{
			this._view.Unlisten();
			this._energy.Unlisten();
			this._energyTimer.Unlisten();
		}

		private void OnEnergyChange(int value, int min, int max)
		{
			// Only value and max reach the view and min is dropped; for example, 30 of 100 energy
			// is passed on as (30, 100).
			this._view.SetEnergy(value, max);
		}

		private void OnEnergyTimerChange(int value, int min, int max)
		{
			this._view.SetTimer(value);
		}

		// Token: 0x04001E1B RID: 7707
		private const string ENERGY_NAME = "Energy";

		// Token: 0x04001E1C RID: 7708
		private const string ENERGY_TIMER_NAME = "EnergyTimer";

		// Token: 0x04001E1D RID: 7709
		private readonly MapWindowInterface.UIMapStatusBar _view;

		// Token: 0x04001E1E RID: 7710
		private readonly ICharacteristicManager _characteristicManager;

		// Token: 0x04001E1F RID: 7711
		private readonly CurrentLocationInformer _currentLocationInformer;

		// Token: 0x04001E20 RID: 7712
		private readonly Acme.Localization.Signals.LocalizationSignal.OnLanguageChanged _onLanguageChanged;

		// Token: 0x04001E21 RID: 7713
		private readonly MapIslandGenerator _mapIslandGenerator;

		// Token: 0x04001E22 RID: 7714
		private ICharacteristic _energy;

		// Token: 0x04001E23 RID: 7715
		private ICharacteristic _energyTimer;

		// Token: 0x04001E24 RID: 7716
		private MapPoint _point;
	}
}
