using UnityEngine;

namespace Survival.Signals
{
    /// <summary>
    /// Show and Hide are readonly, so they can only be set during construction of a StatusSignals.
    /// </summary>
    public class StatusSignals
    {
        public readonly ShowStatus Show;
        public readonly HideStatus Hide;

        /// <summary>
        /// A status bar's value (its share of the maximum) and its colour changed.
        /// </summary>
        public event System.Action<Widgets.Enums.RestoringType, float> Refresh;
        public event System.Action<Widgets.Enums.RestoringType, Color> Tint;
    }
}
