/*
 * Registers the scene's timer, advertising splash and loading components as single instances. It
 * also registers three container settings objects that share one atlas constant but differ in
 * size. Each settings object is bound under its own id, so consumers must inject it with that id
 * rather than by type alone.
 */
#region

using Acme.Utils;
using Containers.Controllers;
using static Containers.Models.Storage;
using DefaultNamespace;
using Other;
using UnityEngine;
using Zenject;

#endregion

namespace Installers
{
    public class GameInstaller : MonoInstaller
    {
        [SerializeField] private GameTimer        _timer;
        [SerializeField] private AdvertiseSplash  _splash;
        [SerializeField] private Loading          _loading;
        public const             int              BELT_SIZE     = 3;
        public const             int              EQUIPMENT_SIZE = 4;
        public const             int              BACKPACK_SIZE  = 10;

        public override void InstallBindings()
        {
            InstallAtlases();
            Container
               .BindInstance(_timer)
               .AsSingle();
            Container
               .BindInstance(_splash)
               .AsSingle();
            Container
               .BindInstance(_loading)
               .AsSingle();
        }
        private void InstallAtlases()
        {
            // The sizes come from the public constants above: belt 3, backpack 10, equipment 4.
            // Changing a constant changes the size passed here.
            var belt = new Settings(Constants.Atlases.CONTAINERS_ATLAS, BELT_SIZE);
            var backpack = new Settings(Constants.Atlases.CONTAINERS_ATLAS, BACKPACK_SIZE);
            var equipment = new Settings(Constants.Atlases.CONTAINERS_ATLAS, EQUIPMENT_SIZE);
            Container.BindInstance(belt).WithId(Constants.Atlases.BELT_ATLAS);
            Container.BindInstance(backpack).WithId(Constants.Atlases.BACKPACK_ATLAS);
            Container.BindInstance(equipment).WithId(Constants.Atlases.EQUIPMENT_ATLAS);
        }
    }
}
