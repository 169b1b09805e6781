/*
 * Contracts for dublon or chest counters that give an old and a new value and say whether to
 * count. One variant also takes clicks.
 */
namespace Survival.Helpers.DelayCounter
{
    public interface IDelayCounter
    {
        TypeDelayCounter Type { get; }
        bool IsNeedCount();
        float GetOldValue();
        float GetNewValue();
    }

    public interface IDelayCounterWithClick : IDelayCounter
    {
        void Click();
    }

    public enum TypeDelayCounter
    {
        Dublons,
        Chests
    }
}
