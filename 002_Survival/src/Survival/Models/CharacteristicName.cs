namespace Survival.Models
{
    /// <summary>
    /// The uids of the player's statuses, as damage and food name them.
    /// </summary>
    public static class CharacteristicName
    {
        public const string Health = PlayerStatus.HEALTH;
        public const string Hunger = PlayerStatus.HUNGER;
        public const string Thirst = PlayerStatus.THIRST;
    }
}
