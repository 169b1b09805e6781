using Survival.Signals;

namespace Construct.Replace.Signals
{
    public partial class ReplaceSignals
    {
        /// <summary>
        /// Rotates the building being replaced.
        /// </summary>
        public class Rotate : Signal
        {
        }
    }
}
