using System.Collections.Generic;

namespace Survival.Models
{
    /// <summary>
    /// The game's fixed values the HUD reads: the uid of no item, the special items the belt's buttons
    /// use, and the swim level from which the map's islands need no level.
    /// </summary>
    public static class GameConstsModel
    {
        public const string NoneItem = "none";
        public static readonly List<string> SpecialItems = new List<string>();
        public const int RaftsIslandsSwimLevel = 3;
    }
}
