using Survival.Signals;

namespace Installers
{
    /// <summary>
    /// The pro version status is known.
    /// </summary>
    public class OnGetProVersion : Signal<bool>
    {
    }
}
