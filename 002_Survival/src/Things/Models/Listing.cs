using System;
using System.Collections.Generic;
using System.Linq;
using Things.Enums;
using UnityEngine;

namespace Things.Models
{
    /// <summary>
    /// The thing types by what the HUD's belt does with them, read from the items' data, and their icons.
    /// </summary>
    public static class Listing
    {
        /// <summary>
        /// Things the player can hold (all but the non-things).
        /// </summary>
        public static ICollection<ThingType> CanPickup => Of(x => x.Use != ThingUse.NonThing);

        /// <summary>
        /// Things that act as they are picked up (a home, a raft skin) are not held.
        /// </summary>
        public static ICollection<ThingType> ForbiddenHandling => Of(x => x.Special != Survival.SpecialType.NONE);

        /// <summary>
        /// Things that wear as they are used: their cell is redrawn from clear.
        /// </summary>
        public static ICollection<ThingType> Interactable => Of(x => x.Durability > 0);

        public static ICollection<ThingType> Boost => Of(x => x.Kind == ThingClass.Consumable);

        public static readonly Icons GuiIcon = new Icons();

        public class Icons
        {
            public Sprite this[ThingType type] => Items.Instance.GetOrNull(type)?.SmallIcon;
        }

        private static ICollection<ThingType> Of(Func<Item, bool> filter) =>
            new HashSet<ThingType>(Items.Instance.AllItems.Where(x => x != null && filter(x)).Select(x => x.Type));
    }
}
