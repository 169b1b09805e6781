using System;
using UnityEngine;

namespace RateUs
{
    /// <summary>
    /// Asks the player to rate the game: the platform's review prompt, a plain stand-in here (no
    /// store is reached; the prompt is logged and the player never rates).
    /// </summary>
    public class RateUsShow : MonoBehaviour
    {
        /// <summary>
        /// Told when the player chose to rate in the platform's prompt.
        /// </summary>
        public event Action onRate;

        public void ShowRateWindow()
        {
            Debug.Log("RateUs: the store's review prompt");
        }

        /// <summary>
        /// Asks the player to rate, at a moment of the given kind.
        /// </summary>
        public void AskUser(RateType type) => ShowRateWindow();
    }

    /// <summary>
    /// The kind of moment the player is asked to rate at.
    /// </summary>
    public enum RateType
    {
        Critical
    }
}
