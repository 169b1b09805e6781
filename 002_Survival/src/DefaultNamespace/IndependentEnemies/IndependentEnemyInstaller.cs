using DamageSystem;
using DefaultNamespace.Bots;
using DefaultNamespace.IndependentEnemies.Fabric;
using Other;
using Survival.Ai;
using Survival.Ai.Enemy;
using Survival.Ai.Monster;
using Survival.Helpers;
using Survival.Signals;
using UnityEngine;
using Zenject;

namespace DefaultNamespace.IndependentEnemies
{
    public class IndependentEnemyInstaller : MonoInstaller
    {
        /// <summary>
        /// How far from its target the monster comes out.
        /// </summary>
        [SerializeField] private Range _minMaxRadius = new Range();

        /// <summary>
        /// The world's enemies: the roaming ones made from their prefabs, the registry of the others
        /// with their signals and spawners, the damage the player does (less a bot's armour) and the
        /// monster that anxiety summons.
        /// </summary>
        public override void InstallBindings()
        {
            Container.Bind<IIndependentEnemyPrefabsSource>().To<IndependentEnemyPrefabsSource>().AsSingle();
            Container.Bind<IIndependentEnemyFabric>().To<IndependentEnemyFabric>().AsSingle();

            Container.Bind<EnemyCreate>().AsSingle();
            Container.Bind<EnemyDestroy>().AsSingle();
            Container.Bind<EnemyActionDone>().AsSingle();
            Container.Bind<PlayerDoesDamage>().AsSingle();
            Container.Bind<MonsterUnderground>().AsSingle();
            Container.BindInterfacesAndSelfTo<EnemyFabric>().AsSingle();
            Container.BindInterfacesAndSelfTo<EnemySpawingManager>().AsSingle();
            Container.BindInterfacesAndSelfTo<EnemySpawingManagerForIsland>().AsSingle();
            Container.Bind<CheckAggressiveEnemyNear>().AsSingle();
            // The raft shark's manager tells the raft's analytics and turns the scene's music (the scene's music player, bound by its ZenjectBinding).
            Container.Bind<Adrvertise.AnalyticsRaft>().AsSingle();
            // The HUD's notice of the nearest enemy.
            Container.Bind<EnemyNotificationSystem.Static.UIStaticENSPanel>().FromComponentInNewPrefab(
                Resources.Load<EnemyNotificationSystem.Static.UIStaticENSPanel>("Prefabs/UI/Panels/StaticENS")).AsSingle();
            Container.BindInterfacesAndSelfTo<EnemyNotificationSystem.Static.StaticENSManager>().AsSingle();

            Container.Bind<BotEquipmentManager>().AsSingle();
            Container.Bind<ArmorDamageReduction>().AsSingle();
            Container.Bind<DamageManager>().AsSingle();

            Container.Bind<Range>().WithId("MinMaxRadius").FromInstance(_minMaxRadius);
            Container.Bind<PlaceForMonster>().AsSingle();
            Container.Bind<GeyserGenerator>().AsSingle();
            Container.Bind<MonsterManager>().AsSingle();
            Container.BindInterfacesAndSelfTo<MonsterSummoner>().AsSingle();
        }
    }
}
