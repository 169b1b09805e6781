using Helpers;

namespace Survival.Windows.Panels.NewStations.Burner
{
    /// <summary>
    /// A video's reward for the burner: the burner opened is filled with fuel.
    /// </summary>
    public class BurnerActionPackReward
    {
        public void Give() => EnvironmentContext.Container.Resolve<BurnerManager>().Fill();
    }
}
