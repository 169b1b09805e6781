using UnityEngine;
using Zenject;

namespace DefaultNamespace
{
    /// <summary>
    /// The diary (the journal's records): its data, what the player has taken and read, the manager that
    /// takes records as the story's statistics come, and the journal's diary panel.
    /// </summary>
    public class DiaryInstaller : MonoInstaller
    {
        [SerializeField] private DiaryData _data;

        public override void InstallBindings()
        {
            Container.BindInstance(_data);
            Container.Bind<DiarySaver>().AsSingle();
            Container.Bind<DiaryLastTaken>().AsSingle();
            Container.Bind<ThemesWithNewRecords>().AsSingle();
            Container.BindInterfacesAndSelfTo<DiaryManager>().AsSingle();
            Container.Bind<DiaryPanelView>().FromComponentInNewPrefab(Resources.Load<DiaryPanelView>("Prefabs/UI/Journal/DiaryPanel")).AsSingle();
            // The journal (the quests window) finds its diary panel among its quest panels.
            Container.Bind(typeof(DiaryPanelManager), typeof(global::Survival.Interfaces.IQuest)).To<DiaryPanelManager>().AsSingle();
            Container.Bind<UltraModern.DesertDiaryPanelView>().FromComponentInNewPrefab(Resources.Load<UltraModern.DesertDiaryPanelView>("Prefabs/UI/Journal/DesertDiaryPanel")).AsSingle();
            Container.Bind<UltraModern.DesertDiaryPanelManager>().AsSingle();
        }
    }
}
