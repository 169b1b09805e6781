/*
 * ScriptableObject installer, creatable from the Unity asset menu, that binds three
 * inspector-assigned data assets (items, extendable backpack settings and location event settings)
 * as instances, so other classes can receive them by injection.
 */
namespace Installers
{
    [UnityEngine.CreateAssetMenuAttribute]
    public class GameDataInstaller : Zenject.ScriptableObjectInstaller
    {
        [UnityEngine.SerializeField] // 0x20
        private Things.Models.Items _items;
        [UnityEngine.SerializeField] // 0x28
        private Survival.Drag.ExtendableBackpackSettings _settings;
        [UnityEngine.SerializeField] // 0x30
        private Survival.MapEvents.LocationEventsSetting _eventsSetting;
        public override void InstallBindings()
        {
            Container.BindInstance(_items);
            Container.BindInstance(_settings);
            Container.BindInstance(_eventsSetting);
        }
    }
}
