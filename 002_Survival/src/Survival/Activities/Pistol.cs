/*
 * A pistol shot: after the usual long-range hit, it dispatches a ShootPistol noise with a value of
 * 1 at the main camera's position.
 */
using DefaultNamespace.Noise;
using DefaultNamespace.Noise.Data;
using Survival.Interfaces;
using Things.Enums;
using Things.Models;

namespace Survival.Activities {
    public class Pistol : LongrangeWeapon {
        private readonly NoiseHappened _noiseHappened;

        public override ThingUse Type => ThingUse.Pistol;

        /// <summary>
        /// A shot is heard where the player stands.
        /// </summary>
        protected override void Hit(Item item) {
            // The noise is sent whether or not the shot hit.
            base.Hit(item);
            SendNoise(item);
        }

        private void SendNoise(Item item) {
            var camera = UnityEngine.Camera.main;
            // With no main camera the noise is placed at the world origin, and a null item gives a
            // null uid.
            var position = camera != null ? camera.transform.position : UnityEngine.Vector3.zero;
            _noiseHappened.Dispatch(new NoiseInfo(item?.Uid.Value, NoiseType.ShootPistol, position, 1f));
        }
    }
}
