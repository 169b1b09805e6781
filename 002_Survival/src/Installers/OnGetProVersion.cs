using Survival.Signals;

namespace Installers
{
    /// <summary>
    /// The pro version status is known.
    /// </summary>
    public class OnGetProVersion : Signal<bool>
    {
        /// <summary>
        /// Tells the pro version status to the listeners.
        /// </summary>
        public void Get(bool isPro) => Invoke(isPro);
    }
}
