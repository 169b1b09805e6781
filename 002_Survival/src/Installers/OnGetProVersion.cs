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

        public bool IsPro() => Value;

        public const string IsCoreProVersionAndIgnory = "IsCoreProVersionAndIgnory";

        public event System.Action<bool> OnBecamePro
        {
            add => Listen(value);
            remove => Unlisten(value);
        }
    }
}
