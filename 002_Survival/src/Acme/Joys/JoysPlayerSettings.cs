using UnityEngine;

namespace Acme.Joys
{
    /// <summary>
    /// The player's joystick settings asset; the game only holds it in its settings installer.
    /// </summary>
    public class JoysPlayerSettings : ScriptableObject
    {
    }
}
