namespace Survival.Ai.Monster
{
    /// <summary>
    /// A character that hears the noise under the ground.
    /// </summary>
    public class UnderNoiseCharacter
    {
    }
}
