/*
 * Describes one mail: the item uid, its quantity, where it came from and its running index.
 * JsonUtility stores it inside MailManager's saved list, and helpers build the contents, super box
 * and items to add from these fields.
 */
using System;
using Things.Models;

namespace DefaultNamespace.ModernShop.Mail
{
    [Serializable]
    public class MailMessage : IComparable<MailMessage>
    {
        public string Item;
        public int Quantity;
        
        public string Placement;
        public int Index;
        
        /// <summary>
        /// JsonUtility does not write these fields, so they are empty again after MailManager saves
        /// and reloads.
        /// </summary>
        [NonSerialized] public string Name;
        [NonSerialized] public Item ItemFromDb;

        /// <summary>
        /// Orders by Index, lowest first, and returns 0 for the same Index.
        /// </summary>
        public int CompareTo(MailMessage other)
        {
            if (Index > other.Index)
                return 1;

            if (Index == other.Index)
                return 0;

            return -1;
        }

        /// <summary>
        /// The message's title, as its sender writes it.
        /// </summary>
        [NonSerialized] public string Header;

        /// <summary>
        /// Used by the object initializers that build messages.
        /// </summary>
        public MailMessage()
        {
        }

        /// <summary>
        /// A message giving a quantity of a thing, under the name shown.
        /// </summary>
        public MailMessage(string name, int quantity, string item)
        {
            Name = name;
            Quantity = quantity;
            Item = item;
        }

        /// <summary>
        /// The message's category (the mail's filters), as its sender sorts it.
        /// </summary>
        public int PocketType;

        /// <summary>
        /// What the message holds: its thing, with its quantity.
        /// </summary>
        public MailMaterials Materials => new MailMaterials(this);

        /// <summary>
        /// The super box the message gives (a message from a super box's place), or null.
        /// </summary>
        public SuperBox GetSuperBox() => Placement == "superbox" ? new SuperBox { Prefab = Item } : null;

        /// <summary>
        /// Holds only the item string, taken as the prefab.
        /// </summary>
        public class SuperBox
        {
            public string Prefab;
        }

        /// <summary>
        /// The mail was opened, or taken and deleted.
        /// </summary>
        public bool IsRead;
        /// <summary>
        /// Serialized alongside IsRead, so both flags persist in the saved list.
        /// </summary>
        public bool IsDeleted;

        /// <summary>
        /// What the mail gives.
        /// </summary>
        public global::Survival.Controllers.ItemsForAdd Items => new global::Survival.Controllers.ItemsForAdd(Item, Quantity);
    }
}
