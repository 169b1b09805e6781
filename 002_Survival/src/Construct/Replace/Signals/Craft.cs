using Survival.Signals;

namespace Construct.Replace.Signals
{
    public partial class ReplaceSignals
    {
        /// <summary>
        /// Opens the craft of the selected building.
        /// </summary>
        public class Craft : Signal
        {
        }
    }
}
