/*
 * Serializable settings for one map event: the things it rewards, a minimum and maximum time, and
 * its hunger and thirst values.
 */
using System.Collections.Generic;
using Things.Models;

namespace Survival.Map.Model
{
    [System.Serializable]
    public class EventSetting
    {
        public string Uid;
        public List<ThingType> Reward = new List<ThingType>();
        public int MinTime;
        public int MaxTime;
        public int Hunger;
        public int Thirst;
    }
}
