using System;

namespace Dublons.Signals
{
    /// <summary>
    /// Asks whether the player has the dublons for the cost; what runs when he has.
    /// </summary>
    public class EnoughDublons
    {
        public readonly int Cost;
        public readonly Action OnEnough;

        public EnoughDublons(int cost, Action onEnough)
        {
            Cost = cost;
            OnEnough = onEnough;
        }
    }
}
