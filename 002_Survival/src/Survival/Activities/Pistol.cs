using DefaultNamespace.Noise;
using Survival.Interfaces;
using Things.Enums;
using Things.Models;

namespace Survival.Activities {
    /// <summary>
    /// Ranged weapon that additionally reports noise through NoiseHappened.
    /// </summary>
    public class Pistol : LongrangeWeapon {
        private readonly NoiseHappened _noiseHappened;

        public override ThingUse Type => ThingUse.Pistol;

        /// <summary>
        /// Currently performs no hit and sends no noise.
        /// </summary>
        protected override void Hit(Item item) {
        }

        private void SendNoise(Item item) {
        }
    }
}
