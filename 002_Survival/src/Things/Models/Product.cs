namespace Things.Models
{
    /// <summary>
    /// What a station's slot makes: the item, how many, the slot heading its queue (Ordered), when it is
    /// due, its names, whether its cell is open; None makes nothing.
    /// </summary>
    public class Product
    {
        public Item Item;
        public int Count;
        public int Ordered;
        public long Timestamp;
        public bool IsEnabled = true;
        public string[] Name;

        public Product(Item item)
        {
            Item = item;
            Count = string.IsNullOrEmpty(item?.Uid.Value) ? 0 : 1;
            Name = new[] { item?.Uid.Value };
        }

        public static Product None => new Product(null);

        public string Unique => string.IsNullOrEmpty(Item?.Uid.Value) ? null : Item.Uid.Value;

        public Enums.ThingClass Kind => Item?.Kind ?? default;

        public int StackSize => Item?.StackSize ?? 0;

        public string GetKey() => Unique;

        public string GetName() => Name[0];

        public Product Clone()
        {
            var product = (Product)MemberwiseClone();
            product.Name = (string[])Name.Clone();
            return product;
        }

        public static implicit operator Item(Product product)
        {
            var item = product.Item?.Clone() ?? new Item();
            item.Product = product;
            return item;
        }
    }
}
