/*
 * How an effect ends; only signal makes EndEffect.Signals list its EndSignal.
 */
namespace Survival.Scales.DataBase
{
    public enum EndType
    {
        signal,
        time
    }
}
