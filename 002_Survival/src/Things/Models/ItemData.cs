using System.Collections.Generic;
using Things.Enums;

namespace Things.Models
{
    /// <summary>
    /// An item's values by name, as its description card lists them.
    /// </summary>
    public class ItemData
    {
        public readonly Dictionary<string, ItemValue> Data = new Dictionary<string, ItemValue>();

        public ItemData(Item item)
        {
            if (item.OnConsume == null)
                return;
            Data["energy"] = item.OnConsume.Hunger.ToString();
            Data["oxygen"] = "0";
            Data["water"] = item.OnConsume.Thirst.ToString();
            Data["health"] = item.OnConsume.Health.ToString();
        }
    }

    /// <summary>
    /// One of an item's values, as text.
    /// </summary>
    public class ItemValue
    {
        public readonly string Value;

        public ItemValue(string value) => Value = value;

        public string AsString => Value;

        public static implicit operator ItemValue(string value) => new ItemValue(value);
    }

    public static class ItemTextExtensions
    {
        /// <summary>
        /// A name or text of an item is the key of its localized text; none comes from the game itself.
        /// </summary>
        extension(string key)
        {
            public string Localization => Acme.Localization.Controllers.LocalizationManager.Instance?.GetText(key) ?? key;
            public bool IsFromGame => false;
            public (bool IsOk, string Key) BaseReference => (!string.IsNullOrEmpty(key), key);
        }

        /// <summary>
        /// A class of things by its uid and name.
        /// </summary>
        extension(ThingClass kind)
        {
            public string Uid => kind.ToString().ToLowerInvariant();
            public string Name => kind.ToString();
        }
    }
}
