using UnityEngine;
using Survival.Signals;

namespace Construct.Replace.Signals
{
    public partial class ReplaceSignals
    {
        /// <summary>
        /// Highlights (true) or clears (false) a building under the replace cursor.
        /// </summary>
        public class Highlight : Signal<bool, GameObject>
        {
        }
    }
}
