// Plain stand-in of the game's cross-platform user variables (a sign-in service's cloud values): it is
// registered, and nothing is read or sent.
using Zenject;

namespace Installers
{
    public class CrossPlatformUserVarsManager
    {
        public static void Register(DiContainer container) => container.Bind<CrossPlatformUserVarsManager>().AsSingle();
    }
}
