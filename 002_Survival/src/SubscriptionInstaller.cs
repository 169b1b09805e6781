using Zenject;
using UnityEngine;
using Acme.Market;
using Acme.MessageBrokers;
using UniRx;
using Game.Abstractions;
using Acme.Cloud.DataService.Interfaces;
using Survival.Model;
using Survival.UI;
using Acme.Gui.Abstractions;
using Utils;
using Acme.Gui.Windows;
using Acme.Gui.UnitInterfaces;
using Acme.Gui;
using static Survival.UI.Market.SubscribeInfo;
using TMPro;
using Survival.Disposables;
using Installers.UnitInterfaces;

/// <summary>
/// Installer with no bindings of its own; the types it imports are not bound here.
/// </summary>
public class SubscriptionInstaller : MonoInstaller
{
}
