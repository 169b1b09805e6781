namespace Things.Models
{
    public static class ThingsFactory
    {
        /// <summary>
        /// A new item of the uid, a copy of the database's one with the given durability; null for
        /// an unknown uid.
        /// </summary>
        public static Item CreateItem(string uid, int durability = 0)
        {
            var item = Items.Instance.Get(uid)?.Copy();
            if (item != null)
                item.Durability = durability;
            return item;
        }
    }
}
