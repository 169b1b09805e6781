using UnityEngine;

namespace DefaultNamespace.ModernShop.Mail
{
    public partial class MailManager
    {
        /// <summary>
        /// Records a mail of what the player was given: the item itself is sent on its own, so the
        /// mail carries no item and goes to the log.
        /// </summary>
        public void AddMail(string title, string body)
        {
            Debug.Log($"Mail: {title}. {body}");
        }

        private System.Action _onUpdate;

        /// <summary>
        /// Calls back each time the mail list is saved (a mail put in or taken out).
        /// </summary>
        public void DoOnUpdate(System.Action onUpdate)
        {
            _onUpdate += onUpdate;
        }


        /// <summary>
        /// Sends the item to the mail, where the player takes it from.
        /// </summary>
        public void AddMail(global::Survival.Controllers.ItemForAdd item)
        {
            PutMessage(new MailMessage { Item = item.Uid, Quantity = item.Count, Placement = "reward" });
        }

        public void Add(MailMessage message) => PutMessage(message);

        /// <summary>
        /// The messages the purchases sent (the mail's messages).
        /// </summary>
        public System.Collections.Generic.List<MailMessage> GetPurchases() => GetMessages();

        public void Delete(MailMessage message) => RemoveMessage(message.Index);

        /// <summary>
        /// How many mails were not opened yet.
        /// </summary>
        public int UntouchedElements => GetMessages().FindAll(m => !m.IsRead).Count;

        public void Read(int index)
        {
            GetMessages()[index].IsRead = true;
            Save();
        }

        /// <summary>
        /// Takes what the mail gives: the mail is deleted.
        /// </summary>
        public MailMessage Take(int index)
        {
            var message = GetMessages()[index];
            message.IsDeleted = true;
            RemoveMessage(message.Index);
            return message;
        }

        /// <summary>
        /// Sends a purchase's things to the mail, where the player takes them from; gives them back.
        /// </summary>
        public global::Survival.Controllers.ItemsForAdd Purchase(global::Survival.Controllers.ItemsForAdd items)
        {
            for (var i = 0; i < items.Items.Count; i++)
                PutMessage(new MailMessage { Item = items.Items[i].Uid, Quantity = items.Quantity[i], Placement = "purchase" });
            return items;
        }

        public global::Survival.Controllers.ItemsForAdd Purchase(Acme.Market.Goods goods) =>
            Purchase(new global::Survival.Controllers.ItemsForAdd(goods.Item?.ThingsForIAPBuy ?? new System.Collections.Generic.List<global::Survival.Controllers.ItemForAdd>()));

        /// <summary>
        /// The ads a day's purchase mail may show, set with what runs once it is set.
        /// </summary>
        public int CountDayAdForPurchase { get; private set; }

        public void SetWithAdvertise(int count, System.Action onSet)
        {
            CountDayAdForPurchase = count;
            onSet?.Invoke();
        }
    }
}
