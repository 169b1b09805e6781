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
    }
}
