/*
 * Binds the InteractableStarterData asset assigned in the inspector as one shared instance in the
 * Zenject container, so other classes can have it injected.
 */
using InteractableInterface.Models;
using UnityEngine;
using Zenject;

namespace InteractableInterface.Installer
{
    public class InteractableInterfaceInstaller : MonoInstaller
    {
        [SerializeField] private InteractableStarterData _starterData;
        
        public override void InstallBindings()
        {
            Container.Bind<InteractableStarterData>().FromInstance(_starterData).AsSingle();
        }
    }
}
