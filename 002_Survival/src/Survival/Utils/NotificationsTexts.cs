namespace Survival.Utils
{
    /// <summary>
    /// The localization keys of the notifications the panels show.
    /// </summary>
    public static class NotificationsTexts
    {
        public const string ONLY_ONE_ITEM = "only_one_item";
        public const string NOT_ENOUGH_ITEM = "not_enough_item";
    }
}
