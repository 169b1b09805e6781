using Survival.Signals;

namespace Construct.Replace.Signals
{
    public partial class ReplaceSignals
    {
        /// <summary>
        /// Upgrades the selected building.
        /// </summary>
        public class Upgrade : Signal
        {
        }
    }
}
