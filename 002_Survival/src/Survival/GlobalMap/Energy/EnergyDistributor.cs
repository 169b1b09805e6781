using Acme.Gui.Controllers;
using Survival.Scales.Interfaces;

namespace Survival.GlobalMap.Energy
{
    public class EnergyDistributor
    {
        private const string ENERGY_NAME = "Energy";
        private const string ENERGY_TIMER_NAME = "EnergyTimer";
        
        private readonly ICharacteristicManager _characteristicsManager;
        private readonly WindowsController _windowsController;
        private ICharacteristic _energy;

        /// <summary>
        /// Always reports success and leaves the energy value unchanged.
        /// </summary>
        public bool SpendEnergy(int value) {
            return true;
        }
    }
}
