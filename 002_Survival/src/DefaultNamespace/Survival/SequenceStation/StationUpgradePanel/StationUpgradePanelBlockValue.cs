/*
 * Serializable pairing of a station kind string with an upgrade panel block.
 */
using System;

namespace DefaultNamespace.Survival.SequenceStation.StationUpgradePanel
{
    [Serializable]
    public class StationUpgradePanelBlockValue
    {
        public string StationKind;
        public StationUpgradePanelBlock Block;
    }
}
