namespace Skills
{
    /// <summary>
    /// Keeps the values of the player's skills.
    /// </summary>
    public class SkillsValueManager
    {
    }
}
