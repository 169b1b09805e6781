namespace Things.Models
{
    public partial class Item
    {
        /// <summary>How many of the item a group of items to add gives.</summary>
        public int Amount;
    }
}
