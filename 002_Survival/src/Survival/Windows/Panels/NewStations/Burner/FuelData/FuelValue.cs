/*
 * A serializable pairing of an item uid with an integer time value.
 */
using System;

namespace Survival.Windows.Panels.NewStations.Burner.FuelData
{
    [Serializable]
    public class FuelValue
    {
        public string ItemUid;
        public int Time;
    }
}
