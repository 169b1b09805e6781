/*
 * Editor-made asset that holds each offer's icon and window prefab name, looked up by shop uid.
 */
using System;
using System.Collections.Generic;
using State.Entities;
using UnityEngine;

namespace DefaultNamespace.TimeOffers
{
    [CreateAssetMenu(fileName = "TimeOffersGraphics", menuName = "Reference/TimeOffersGraphics")]
    public class TimeOffersGraphics : ScriptableObject
    {
        [SerializeField] private List<TimeOfferGraphic> _data;

        public TimeOfferGraphic Get(string uid)
        {
            // Returns the first entry with a matching ShopUid, or null when none matches.
            return _data.Find(x => x.ShopUid == uid);
        }

        [Serializable]
        public class TimeOfferGraphic
        {
            public string ShopUid;
            public string Icon;
            public string WindowName;
        }
    }
}
