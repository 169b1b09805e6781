namespace Other
{
    /// <summary>
    /// Corrects the player's armour when skill effects change it.
    /// </summary>
    public class ArmorCorrection
    {
    }
}
