using Zenject;
using UnityEngine;
using Acme.Market;
using UniRx;
using Acme.Cloud.DataService.Interfaces;
using Acme.Gui.Abstractions;
using Acme.Gui;
using Acme.Gui.Signals;
using MainScreen.Premium;
using Survival.Views.UIView;
using Survival.Windows;
using TMPro;

/// <summary>
/// Binds the premium's windows for every scene: the premium window (its panels from the settings)
/// and the privacy notice that leads to it.
/// </summary>
public class SubscriptionInstaller : MonoInstaller
{
    [SerializeField] private PremiumWindowSettings _premiumWindowSettings;

    public override void InstallBindings()
    {
        Container.BindInstance(_premiumWindowSettings).AsCached();
        Container.Bind<PremiumWindowPanelFactory>().AsSingle();
        Container.BindWindow<PremiumWindowNewManager, PremiumWindowNew>("Prefabs/UI/Premium/PremiumWindowNew");
        Container.BindWindow<PrivacyUpdateManager, UIPrivacyUpdateView>("Prefabs/UI/Premium/PrivacyUpdate");
    }
}
