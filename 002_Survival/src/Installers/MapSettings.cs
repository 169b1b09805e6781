/*
 * Editor asset that binds four inspector-assigned references as single instances so other
 * installers and classes can inject them: the side, event and camera panels plus the locations
 * database.
 */
#region

using Survival.Map;
using UnityEngine;
using Zenject;

#endregion

namespace Installers
{
    [CreateAssetMenu(fileName = "MapSettings", menuName = "Installers/MapSettings")]
    public class MapSettings : ScriptableObjectInstaller
    {
        [SerializeField] private SidePanel  _sidePanel;
        [SerializeField] private EventPanel _eventPanel;
        [SerializeField] private CameraPanel _mapCamPanel;
        [SerializeField] private LocationsDb _dataBase;

        public override void InstallBindings()
        {
            Container.BindInstance(_sidePanel).AsSingle();
            Container.BindInstance(_eventPanel).AsSingle();
            Container.BindInstance(_mapCamPanel).AsSingle();
            Container.BindInstance(_dataBase).AsSingle();
        }
    }
}
