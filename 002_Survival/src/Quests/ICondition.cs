/*
 * Condition contract: Initialize, Destroy, plus IsActual and IsComplete checks.
 */
namespace Quests
{
    public interface ICondition
    {
        void Initialize();

        void Destroy();

        bool IsActual();

        bool IsComplete();
    }
}
