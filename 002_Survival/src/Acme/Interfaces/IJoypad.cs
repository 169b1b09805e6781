using System;

namespace Acme.Interfaces
{
    /// <summary>
    /// A touch joystick: sends its X and Y axis values (each -1..1) to the listener given.
    /// </summary>
    public interface IJoypad
    {
        void Listen(Action<float> x, Action<float> y);

        void Unlisten();
    }
}
