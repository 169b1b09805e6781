using System.Collections.Generic;
using Acme.Gui.Controllers;
using Survival.GlobalMap.Pathway.Data;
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

        /// <summary>
        /// Journeys whose energy is yet to be given back.
        /// </summary>
        public List<PathData> ReadyForDelete { get; } = new List<PathData>();

        /// <summary>
        /// Gives back the energy a journey held; spending keeps none here, so it always can.
        /// </summary>
        public bool Free(PathData path) {
            ReadyForDelete.Remove(path);
            return true;
        }

        /// <summary>
        /// A journey's time is over: its energy waits to be given back.
        /// </summary>
        public void Ready(PathData path) {
            if (!ReadyForDelete.Contains(path))
                ReadyForDelete.Add(path);
        }
    }
}
