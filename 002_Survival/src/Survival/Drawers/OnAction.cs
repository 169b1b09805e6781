using System;

namespace Survival.Drawers
{
    /// <summary>
    /// Hooks raised by the tools' actions.
    /// </summary>
    public static class OnAction
    {
        /// <summary>
        /// A fishing cast found no water under the rod.
        /// </summary>
        public static Action OnNoValidWaterPlace;
    }
}
