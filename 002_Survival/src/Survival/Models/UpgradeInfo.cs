using Things.Models;

namespace Survival.Models
{
    /// <summary>
    /// What a station's upgrade to the next level takes: the thing, how many, and its time in
    /// seconds.
    /// </summary>
    public class UpgradeInfo
    {
        public Ingredient item;
        public ThingType itemType;
        public int itemsCount;
        public int time;
    }
}
