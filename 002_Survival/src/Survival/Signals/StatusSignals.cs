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
    }
}
