using Zenject;

namespace Installers
{
    /// <summary>
    /// Installs signal groups into a scene's container.
    /// </summary>
    public static class SignalBusInstallerHelper
    {
        /// <summary>
        /// The player's health signals, one of each for the scene, so those who hit and those who listen meet.
        /// </summary>
        public static void InstallGameHealth(DiContainer container)
        {
            container.Bind<Survival.Signals.Damage>().AsSingle();
        }
    }
}
