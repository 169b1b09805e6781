using UnityEngine;

namespace Survival
{
    /// <summary>
    /// The player's body as enemies see it: what a hit does to the screen (its shaking speed, which
    /// vibrates the phone while the settings allow it).
    /// </summary>
    public class PlayerController : MonoBehaviour
    {
        public float Vibration { get; private set; }

        public void SetVibration(float speed)
        {
            Vibration = speed;
            if (speed > 0f && PlayerPrefs.GetInt("Vibration", 1) == 1)
                Handheld.Vibrate();
        }
    }
}
