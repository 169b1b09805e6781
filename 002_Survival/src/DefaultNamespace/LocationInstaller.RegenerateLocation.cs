using Survival.Signals;

namespace DefaultNamespace {
    public partial class LocationInstaller {
        /// <summary>
        /// Asks for the location to be generated again.
        /// </summary>
        public class RegenerateLocation : Signal {
        }
    }
}
