namespace Survival.Scales.DataBase
{
    /// <summary>
    /// What an effect action's Goal aims at; EffectActionData keeps it as an int.
    /// </summary>
    public enum Target
    {
        Current
    }
}
