using System.Collections.Generic;
using Survival.Controllers;
using Things.Models;

namespace DefaultNamespace.ModernShop.Mail
{
    /// <summary>
    /// A message's contents: its thing (with its amount), as a list and as a group to add.
    /// </summary>
    public class MailMaterials
    {
        private readonly MailMessage _message;

        public MailMaterials(MailMessage message) => _message = message;

        public List<object> Items => new List<object>(GetMaterials().Items);

        public ItemsForAdd GetMaterials()
        {
            var group = new ItemsForAdd();
            var item = ThingsFactory.CreateItem(_message.Item);
            if (item == null)
                return group;
            item.Amount = _message.Quantity;
            group.Items.Add(item);
            group.Quantity.Add(_message.Quantity);
            return group;
        }
    }

    /// <summary>
    /// A box a message holds, opened as a pack of items.
    /// </summary>
    public interface ILootBox
    {
        string Uid { get; }
    }
}
