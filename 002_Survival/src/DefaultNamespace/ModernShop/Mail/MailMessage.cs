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
        
        [NonSerialized] public string Name;
        [NonSerialized] public Item ItemFromDb;

        public int CompareTo(MailMessage other)
        {
            if (Index > other.Index)
                return 1;

            if (Index == other.Index)
                return 0;

            return -1;
        }
    }
}
