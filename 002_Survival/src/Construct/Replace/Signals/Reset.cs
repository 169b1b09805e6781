using Survival.Signals;

namespace Construct.Replace.Signals
{
    public partial class ReplaceSignals
    {
        /// <summary>
        /// Leaves replace mode.
        /// </summary>
        public class Reset : Signal
        {
        }
    }
}
