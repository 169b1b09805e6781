using Survival.Signals;

namespace Construct.Replace.Signals
{
    public partial class ReplaceSignals
    {
        /// <summary>
        /// Puts the chosen building back: its sections (the replace panel sends
        /// GameObject2Skeleton.Sections, a type no file here holds, hence object) and two flags.
        /// </summary>
        public class Replace : Signal<object, bool, bool>
        {
        }
    }
}
