namespace DefaultNamespace.ModernShop.Mail
{
    /// <summary>Marks in a mail message's item uid.</summary>
    public static class MailItemUids
    {
        /// <summary>A lootbox's uid holds it: a box's messages stack with those of the same box (its uid before any ':').</summary>
        public const string BOX = "box";
    }
}
