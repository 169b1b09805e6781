/*
 * Serializable wrapper around a list of mail messages, which starts empty when the object is
 * created.
 */
using System;
using System.Collections.Generic;

namespace DefaultNamespace.ModernShop.Mail
{
    [Serializable]
    public class MailMessages
    {
        public List<MailMessage> Messages = new List<MailMessage>();
    }
}
