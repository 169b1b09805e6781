using Survival.Signals;

namespace Construct.Replace.Signals
{
    public partial class ReplaceSignals
    {
        /// <summary>
        /// A box of buildings is given: its uid, the quantity (as text) and its placement.
        /// </summary>
        public class AddBox : Signal<string, string, string>
        {
        }

        public readonly AddBox Add;
    }
}
