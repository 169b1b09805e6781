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

        /// <summary>
        /// The things the offer gives, as the shop lists them for its ShopUid.
        /// </summary>
        [NonSerialized, System.Text.Json.Serialization.JsonIgnore] public System.Collections.Generic.List<ModernShop.ModernShopView.Thing> Items = new();

        public string Uid => ShopUid;
        /// <summary>
        /// The offer's id: the goods it sells.
        /// </summary>
        public string Id => ShopUid;
        public System.Collections.Generic.List<ModernShop.ModernShopView.Thing> Reward => Items;
        /// <summary>
        /// The progress the offer shows (an event offer's value).
        /// </summary>
        public int CurrentState;
        public string Price;
        public string VideoLink;
        /// <summary>
        /// Run once the offer is bought, with the scene's container.
        /// </summary>
        [NonSerialized, System.Text.Json.Serialization.JsonIgnore] public Action<Zenject.DiContainer> OnBuy;

        /// <summary>
        /// The offer's state for the player at that time (in seconds): a plain offer keeps its own.
        /// </summary>
        public virtual int GetState(object playerData, int time) => CurrentState;

        public enum TimeOfferType
        {
            Once,
            EveryEvent,
            Video,
            One_Time,
            Event
        }
    }
}
