namespace DefaultNamespace.ModernShop.Mail
{
    /// <summary>Marks in a mail message's item uid.</summary>
    public static class MailItemUids
    {
        /// <summary>A lootbox's uid holds it: all box messages stack together.</summary>
        public const string BOX = "box";
    }
}
