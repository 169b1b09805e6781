/*
 * Passes an icon string and an OnOk callback to a cancel-production window.
 */
using System;

namespace DefaultNamespace.Survival.SequenceStation.CancelProduction
{
    public class CancelProductionWindowValue
    {
        public string Icon;
        public Action OnOk;
    }
}
