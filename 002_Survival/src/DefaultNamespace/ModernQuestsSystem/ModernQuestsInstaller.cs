/*
 * Registers the quest system in the Zenject container. This covers the inspector-assigned database
 * and hint view, the shared signal objects, the tutorial and daily quest services, and the
 * listeners, saver, events source, manager and prize and hint managers. It also registers the
 * quest panel and window. Every binding here is a single instance, so senders and listeners
 * resolve the same signal objects and the same saver.
 */
using Acme.Gui.Signals;
using DefaultNamespace.ModernQuestsDesertInterface.Add;
using DefaultNamespace.ModernQuestsDesertInterface.Button;
using DefaultNamespace.ModernQuestsDesertInterface.EndQuest;
using DefaultNamespace.ModernQuestsDesertInterface.GiveQuestPrize;
using DefaultNamespace.ModernQuestsSystem.Daily;
using DefaultNamespace.ModernQuestsSystem.Data;
using DefaultNamespace.ModernQuestsSystem.EventsSource;
using DefaultNamespace.ModernQuestsSystem.Signals;
using ModernQuestsSystem.Daily.Saver;
using UnityEngine;
using Zenject;

namespace DefaultNamespace.ModernQuestsSystem {
    /// <summary>
    /// Binds the quest system into the container: its database, signals, saver, events source and
    /// manager, and the daily quests.
    /// </summary>
    public class ModernQuestsInstaller : MonoInstaller {
        [SerializeField] private ModernQuestsDb _db;
        [SerializeField] private EndQuestHintView _endQuestHint;
        public override void InstallBindings() {
            // _db must be assigned in the inspector; the saver and QuestsChangerAfterLoad read its
            // Items.
            Container.Bind<ModernQuestsDb>().FromInstance(_db).AsSingle();
            InstallSignals();
            InstallTutorial();
            InstallPrizeSequence();
            InstallDailyQuests();
            // The quests' statistics, analytics and counter listen before the manager starts quests.
            Container.BindInterfacesTo<QuestStatistics>().AsSingle();
            Container.BindInterfacesTo<QuestAnalytics>().AsSingle();
            // Also bound as its own type so UI code can inject QuestsCounter directly and call
            // Listen.
            Container.BindInterfacesAndSelfTo<QuestsCounter>().AsSingle();
            // Bound as its concrete type, which is how ModernQuestSaver asks for it.
            Container.Bind<QuestsChangerAfterLoad>().AsSingle();
            Container.Bind<IModernQuestSaver>().To<ModernQuestSaver>().AsSingle();
            // The events source is reachable only through its interfaces; the manager takes it as
            // IEventsSourceForQuests.
            Container.BindInterfacesTo<StatisticsEventsSourceForQuests>().AsSingle();
            // The manager is available as IModernQuestManager, as its own type and as
            // IInitializable, so Zenject calls its Initialize.
            Container.BindInterfacesAndSelfTo<ModernQuestManager>().AsSingle();
            Container.BindInterfacesTo<QuestGivePrizeManager>().AsSingle();
            Container.BindInstance(_endQuestHint);
            Container.BindInterfacesTo<EndQuestHintManager>().AsSingle();
            // The panel is instantiated from a prefab loaded from this Resources path.
            Container.Bind<global::Survival.Views.UIView.UINewQuestsPanel>().FromComponentInNewPrefab(Resources.Load<global::Survival.Views.UIView.UINewQuestsPanel>("Prefabs/UI/Quests/NewQuestsPanel")).AsSingle();
            Container.BindWindow<global::Survival.Windows.QuestsManager, global::Survival.Views.UIView.UIQuestsView>("Prefabs/UI/Windows/Quests");
            // One QuestsNewManager instance serves all three contract types, including
            // IInitializable so Zenject initializes it.
            Container.Bind(typeof(global::Survival.Windows.Panels.QuestsNewManager), typeof(global::Survival.Interfaces.IQuest), typeof(IInitializable)).To<global::Survival.Windows.Panels.QuestsNewManager>().AsSingle();
        }

        private void InstallSignals() {
            // Single signal instances are what connect one component's Fire to another's
            // AddListener.
            Container.Bind<ModernQuestsChange>().AsSingle();
            Container.Bind<ModernQuestStart>().AsSingle();
            Container.Bind<ModernQuestComplete>().AsSingle();
            Container.Bind<ModernQuestGivePrize>().AsSingle();
            Container.Bind<ScreenMessage>().AsSingle();
            Container.Bind<TutorialDone>().AsSingle();
        }

        private void InstallTutorial() {
            // The tutorial's steps start and end with their quests, heard before the manager starts any.
            Container.BindInterfacesTo<ModernTutorialManager>().AsSingle();
        }

        private void InstallPrizeSequence() {
        }

        private void InstallDailyQuests() {
            // These are bound only under their interfaces, so they are created when first injected
            // and are not registered for Zenject's Initialize or Dispose calls.
            Container.Bind<IModernDailyQuestsSaver>().To<ModernDailyQuestsSaver>().AsSingle();
            Container.Bind<IModernDailyPullQuestsSaver>().To<ModernDailyPullQuestsSaver>().AsSingle();
            Container.Bind<IModernDailyQuests>().To<ModernDailyQuestsManager>().AsSingle();
        }
    }
}
