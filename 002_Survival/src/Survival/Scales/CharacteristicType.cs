namespace Survival.Scales
{
    /// <summary>
    /// Characteristics known by name; each stands for the characteristic whose uid is its name.
    /// </summary>
    public enum CharacteristicType
    {
        Hp,
        Regeneration
    }
}
