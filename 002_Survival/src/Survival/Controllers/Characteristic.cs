namespace Survival.Controllers
{
    /// <summary>
    /// The characteristics the player's movement changes.
    /// </summary>
    public static class Characteristic
    {
        public const string RIGHT_HAND_POSITION = "right_hand_position";
    }
}
