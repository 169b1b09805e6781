using DefaultNamespace.Environment;
using DefaultNamespace.Places.NewPlaces.Data;
using DG.Tweening;
using Zenject;
using UnityEngine;
using Data.Location.Data;

namespace DefaultNamespace {
    public partial class LocationInstaller : MonoInstaller {
        /// <summary>
        /// These assets are assigned in the inspector and bound for the systems set up below.
        /// </summary>
        [SerializeField]
        private LocationSettings _locationSettings;
        [SerializeField]
        private GardenbedData _gardenbedData;
        [SerializeField]
        private GardenbedObjectsData _gardenbedObjectsData;
        [SerializeField]
        private LocationDropData _dropGeneratorData;
        [SerializeField]
        private NewLocationData _locationData;

        /// <summary>
        /// Zenject calls this while the scene container is being built.
        /// </summary>
        public override void InstallBindings() {
        }

        /// <summary>
        /// The InstallBindings helpers group the bindings by area: drop, places, environment,
        /// garden beds and enemies.
        /// </summary>
        private void InstallDrop(){
        }

        private void InstallPlaces() {
        }

        private void InstallEnvironment() {
        }

        private void InstallGardenbeds() {
        }

        private void InstallEnemies() {
        }
    }
}
