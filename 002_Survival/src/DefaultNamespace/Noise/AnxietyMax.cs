using System;
using Survival.Signals;

namespace DefaultNamespace.Noise
{
    /// <summary>
    /// The anxiety of the enemies reached (true) or left (false) its maximum.
    /// </summary>
    public class AnxietyMax : Signal<bool>
    {
        public event Action<bool> OnAnxietyMax
        {
            add => Listen(value);
            remove => Unlisten(value);
        }
    }
}
