/*
 * Kinds of effect change, numbered 0 (to) to 6 (Add).
 */
namespace Survival.Scales.DataBase
{
    public enum EffectType
    {
        to ,
        up,
        down,
        maxLimit,
        minLimit,
        increment,
        Add
    }
}
