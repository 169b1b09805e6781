namespace Survival.Scales.DataBase
{
    /// <summary>
    /// The window an effect's row is listed in.
    /// </summary>
    public enum WindowType
    {
        None,
        EffectInCharacter
    }
}
