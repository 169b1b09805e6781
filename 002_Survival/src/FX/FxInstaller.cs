/*
 * Binds FxSpawner as a single instance under its own type and its interfaces, passing the
 * scene-assigned FX database as a constructor argument.
 */
using UnityEngine;
using Zenject;

namespace FX
{
    public class FxInstaller : MonoInstaller
    {
        [SerializeField] private FxDatabase _database;

        public override void InstallBindings()
        {
            Container.BindInterfacesAndSelfTo<FxSpawner>()
                .AsSingle()
                .WithArguments(_database);
        }
    }
}
