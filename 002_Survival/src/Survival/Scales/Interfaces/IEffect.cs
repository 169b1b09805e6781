/*
 * An effect that checks end signals, deactivates, and scales its loop time.
 */
namespace Survival.Scales.Interfaces
{
    public interface IEffect
    {
        string UidHead { get; }
        bool CheckToEnd(string signal);
        void Deactivate();
        void SetCoefForLoopTime(float coef);
    }
}
