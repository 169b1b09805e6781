namespace Construct.Model
{
    public static class GlobalPosition
    {
        /// <summary>
        /// Orders ground pieces first, then room (centre) pieces, then walls.
        /// </summary>
        public static int CompareGroundRoomWall(Section a, Section b) => Rank(a.Orientation).CompareTo(Rank(b.Orientation));

        private static int Rank(Air air) => air.HasFlag(Air.Ground) ? 0 : air.HasFlag(Air.Center) ? 1 : 2;
    }
}
