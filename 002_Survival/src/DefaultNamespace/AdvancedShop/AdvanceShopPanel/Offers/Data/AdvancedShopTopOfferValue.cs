/*
 * Serializable description of a top offer: its type, uid, image path and texts. Icon is not
 * stored; each read calls Resources.Load again and returns null when no sprite exists at Image.
 */
using System;
using UnityEngine;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.Offers.Data
{
    [Serializable]
    public class AdvancedShopTopOfferValue
    {
        public AdvancedShopTopOfferType Type;
        public string Uid;
        public string Image;
        public string Header;
        public string Description;

        /// <summary>
        /// The sprite of the Image path.
        /// </summary>
        public Sprite Icon => Resources.Load<Sprite>(Image);
    }
}
