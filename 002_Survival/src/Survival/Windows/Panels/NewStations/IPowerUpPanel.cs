/*
 * A panel set up with bonus texts before and after, and the current level.
 */
namespace Survival.Windows.Panels.NewStations
{
    public interface IPowerUpPanel
    {
        void Initialize(string bonusBefore, string bonusAfter, int currentLevel);
    }
}
