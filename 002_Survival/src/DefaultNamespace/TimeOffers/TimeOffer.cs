using System;
using UnityEngine;

namespace DefaultNamespace.TimeOffers
{
    [Serializable]
    public class TimeOffer
    {
        public string ShopUid;
        public Int32  Duration;
        public string StartEvent;
        public TimeOfferType Type; 
        /// <summary>
        /// Hidden from the Inspector yet still serialized, so it is not meant for designer editing.
        /// </summary>
        [HideInInspector] public Int64 ActivateTime;
        [HideInInspector] public string Icon;

        public virtual long GetEndTime() => ActivateTime + Duration;

        public virtual string GetTimeOfferBehaviorKey() => ShopUid;

        public string GetHeaderTextKey() => GetTimeOfferBehaviorKey() + "_header";

        public string GetMainTextKey() => GetTimeOfferBehaviorKey() + "_main";

        /// <summary>The things the offer gives, as the shop lists them for its ShopUid.</summary>
        [NonSerialized] public System.Collections.Generic.List<ModernShop.ModernShopView.Thing> Items = new();

        public enum TimeOfferType
        {
            Once,
            EveryEvent
        }
    }
}
