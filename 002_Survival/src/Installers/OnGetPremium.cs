using System;
using Survival.Signals;

namespace Installers
{
    /// <summary>
    /// The player's premium status is known or changed; carries whether the player is premium.
    /// </summary>
    public class OnGetPremium : Signal<bool>
    {
        public event Action<bool> OnIsPremium
        {
            add => Listen(value);
            remove => Unlisten(value);
        }

        public void NotificateIsPremium(bool isPremium) => Invoke(isPremium);
    }
}
