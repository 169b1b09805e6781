namespace Other
{
    /// <summary>
    /// Corrects the player's health when skill effects change it.
    /// </summary>
    public class HpCorrection
    {
    }
}
