using UnityEngine;

namespace Acme.Defences.Models
{
    /// <summary>
    /// The special-offer badge on a store cell: shows which offer the cell stands for.
    /// </summary>
    public class SpecialOffer : MonoBehaviour
    {
        public enum OfferType
        {
            None
        }

        public OfferType Type { get; private set; }

        public void SetOffer(OfferType type)
        {
            Type = type;
        }
    }
}
