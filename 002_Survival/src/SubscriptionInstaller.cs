using Zenject;
using UnityEngine;
using Acme.Market;
using UniRx;
using Acme.Cloud.DataService.Interfaces;
using Acme.Gui.Abstractions;
using Acme.Gui;
using TMPro;

/// <summary>
/// Installer with no bindings of its own; the types it imports are not bound here.
/// </summary>
public class SubscriptionInstaller : MonoInstaller
{
}
