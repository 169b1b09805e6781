using Survival.Signals;

namespace DefaultNamespace {
    public partial class LocationInstaller {
        /// <summary>
        /// Asks for the location to be generated again from the tile given.
        /// </summary>
        public class RegenerateLocation : Signal<int> {
        }
    }
}
