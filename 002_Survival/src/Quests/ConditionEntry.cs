/*
 * Serializable condition record: key, icon, double Value and Count, and an IsAnalized flag.
 */
using System;

namespace Quests
{
    [Serializable]
    public class ConditionEntry
    {
        public string Key;
        public string Icon;
        public double Value;
        public bool IsAnalized;
        public double Count;
    }
}
