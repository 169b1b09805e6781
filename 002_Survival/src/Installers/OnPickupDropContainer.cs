using Survival.Signals;

namespace Installers
{
    /// <summary>
    /// A drop container was picked up.
    /// </summary>
    public class OnPickupDropContainer : Signal
    {
    }
}
