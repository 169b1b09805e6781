namespace DefaultNamespace
{
    /// <summary>
    /// Fixed names the windows switch on.
    /// </summary>
    public static class Constant
    {
        public static class Popups
        {
            /// <summary>
            /// Uids of the yes/no popups whose texts the popup sets itself.
            /// </summary>
            public static class Defaults
            {
                public const string AskSuicide = "AskSuicide";
                public const string AskQiutProcess = "AskQiutProcess";
                public const string AskExpire = "AskExpire";
            }
        }

        /// <summary>
        /// The player's inventories by the names the inventory registers them under: the bag (its things,
        /// the belt and equipment with them) is also what things are taken out of.
        /// </summary>
        public static class Inventory
        {
            public const string Bag = "bag";
            public const string TryRemoveSubjects = Bag;
        }

        public static class GameConfig
        {
            public const string Axe = "axe";
        }

        public static class Statistics
        {
            public const string ContainerOpen = "container.open";
            public const string ConsumableTimesWatching = "consumable.times.watching";
            public const string BackPackItemsAdded = "backpack.items.added";
        }

        /// <summary>
        /// No value (a filter's refusal).
        /// </summary>
        public const int Undefined = -1;

        public static class Items
        {
            public const string Clock = "clock";
        }

        public static class Advertise
        {
            public const string PointPlacementDouble = "double";
        }
    }
}
