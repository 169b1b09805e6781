using System;

namespace ModernShop.TimerOff.Signals
{
    /// <summary>
    /// A time offer ran out; its subscribers clear what they showed of it.
    /// </summary>
    public class TimeOfferEnd
    {
        public event Action Clear;

        public void Fire() => Clear?.Invoke();
    }
}
