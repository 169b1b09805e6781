/*
 * Names Day and Night, plus None as the default zero value.
 */
namespace Other.Enums
{
    public enum DayState
    {
        None,
        Day,
        Night
    }
}
