namespace Survival
{
    /// <summary>
    /// The game's loaded numbers, the UI's among them.
    /// </summary>
    public class DataController
    {
        public static DataController I { get; } = new DataController();

        public readonly Data _loaded = new Data();

        public class Data
        {
            public readonly UIData UI = new UIData();
        }

        public class UIData
        {
            /// <summary>
            /// Upper bounds, in degrees, of the angle between the player's forward and a hit's
            /// direction for the front, right and back screen edges.
            /// </summary>
            public float[] ZoneAngles = { 45f, 135f, 180f };
        }
    }
}
