using UnityEngine;
using Survival.Signals;

namespace Construct.Replace.Signals
{
    public partial class ReplaceSignals
    {
        /// <summary>
        /// Removes the selected building.
        /// </summary>
        public class Remove : Signal<GameObject>
        {
        }
    }
}
