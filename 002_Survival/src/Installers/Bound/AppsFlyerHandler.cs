// Plain stand-in of the game's AppsFlyer (attribution SDK) handler: it is registered, and nothing is sent.
using Zenject;

namespace Installers
{
    public class AppsFlyerHandler
    {
        public static void Register(DiContainer container) => container.Bind<AppsFlyerHandler>().AsSingle();
    }
}
