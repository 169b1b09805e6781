namespace Survival.StationsUpgrades
{
    /// <summary>
    /// Tells whether a station upgrade can be had for free.
    /// </summary>
    public class FreeUpgrade
    {
        private readonly DefaultNamespace.ExtraSettings _extraSettings;

        /// <summary>
        /// An upgrade as short as the settings' least time for one runs on its own time, with no
        /// speed-up offered.
        /// </summary>
        public bool CanUseFreeTime(Survival.Models.StationUpgrade upgrade) => upgrade.seconds <= _extraSettings.StationMinSecondForUpgrade;

        /// <summary>
        /// An upgrade was run to its end: none is had for free until the next.
        /// </summary>
        public bool NotUpgraded { get; private set; }

        public void SetNotUpgreade() => NotUpgraded = true;
    }
}
