using System;
using DefaultNamespace.TimeOffers;
using UnityEngine;

namespace TimeOffers.TimeOfferWindows
{
    public interface ITimeOfferWindow
    {
        TimeOffer Offer { get; }
        void Hide(Action onComplete);
        void Unlisten();
        /// <summary>
        /// Lowercase name, so a MonoBehaviour satisfies it with its inherited Component.gameObject.
        /// </summary>
        GameObject gameObject { get; }
        /// <summary>
        /// What the window does once it has closed itself.
        /// </summary>
        Action OnClose { get; set; }
    }
}
