/*
 * An asset installer created from the asset menu; its InstallBindings is empty, so it binds
 * nothing.
 */
using Installers;
using UnityEngine;
using Zenject;

namespace Survival.ShowFreeCoins
{
    [CreateAssetMenu(fileName = "ShowFreeCoinsPrefabSettingsInstaller",
        menuName = "Installers/ShowFreeCoinsPrefabSettingsInstaller")]
    public class ShowFreeCoinsPrefabInstaller : BaseViewInstaller
    {
        public override void InstallBindings()
        {
        }
    }
}
