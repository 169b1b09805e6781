namespace Survival.Windows.Panels
{
    /// <summary>
    /// The base of the managers of upgradable stations; a manager listens to its view while its
    /// panel is open and unlistens when it closes.
    /// </summary>
    public abstract class BaseStationUpgradableManager
    {
        public virtual void Listen()
        {
        }

        public virtual void Unlisten()
        {
        }
    }
}
