using System;

namespace DefaultNamespace
{
    /// <summary>
    /// The player's joystick: tells when its direction changed.
    /// </summary>
    public class JoystickDirection
    {
        public static readonly JoystickDirection Instance = new JoystickDirection();

        public event Action OnJoystickChanged;
    }
}
