using Survival.Signals;

namespace Construct.Replace.Signals
{
    public partial class ReplaceSignals
    {
        /// <summary>
        /// The player chose (true) or let go (false) an object to move.
        /// </summary>
        public class Choose : Signal<bool>
        {
        }
    }
}
