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
    }
}
