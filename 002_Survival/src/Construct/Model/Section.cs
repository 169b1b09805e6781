/*
 * Stores one placed building piece by grid cell, world position, orientation and kind, and expands
 * it into lists of grid cells. Each expansion masks a copy of the Orientation flags with
 * RemoveInnerAir so that only the inner flag it works with stays. It then adds one SectionChild
 * per cell chosen by the direction flags left. Ground, Wall and Center walk a 3×3 footprint, one
 * layer below for Ground and three layers up for the others. The Support methods list neighbouring
 * cells in the directions set, and sorting compares sections through GlobalPosition.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Construct.Model
{
    [Serializable]
    public class Section : IComparable<Section>
    {
        public string Uid;
        public string Element;
        public int X, Y, Z;
        public Vector3 Position;
        public int Level;
        public int Angle;
        /// <summary>
        /// Read by every expansion method; each one masks a local copy, so this field itself is
        /// never changed here.
        /// </summary>
        public Air Orientation;
        public Vector3 Size;
        public Construction.ConstructionKind Kind;

        /// <summary>
        /// The saved piece's type (e.g. "PILLAR", "PROP") and its key within the type.
        /// </summary>
        public string Type, Key;

        /// <summary>
        /// Lists neither Ground nor Center, so passing it to RemoveInnerAir clears both inner flags
        /// and keeps only directions.
        /// </summary>
        private const Air _wallAir = Air.East | Air.North | Air.NorthEast | Air.NorthWest | Air.South |
                                     Air.SouthEast |
                                     Air.SouthWest |
                                     Air.West;

        private const Air _centerAir = Air.Center;
        private const Air _groundAir = Air.Ground;

        /// <summary>
        /// Replaces Uid with a new random GUID string on each call.
        /// </summary>
        public void GenerateGuid() => Uid = Guid.NewGuid().ToString();

        /// <summary>
        /// Works on the layer just below Y. A W or E flag makes its outer column give only the cell
        /// at Z, skipping that column's S and N corners. The centre column gives (X, Z) plus its
        /// south or north cell. With none of W, E, S, N set, the result is just (X, Y-1, Z). S
        /// alone gives the whole Z-1 row plus (X, Z), four cells, and W alone gives (X-1, Z) and
        /// (X, Z).
        /// </summary>
        public SectionChild[] Ground()
        {
            var air = Orientation;
            RemoveInnerAir(ref air, _groundAir);
            var groundHeight = -1;
            var child = new List<SectionChild>();
            for (var x = X - 1; x <= X + 1; x++)
                if (air.HasFlag(Air.W) && x == X - 1
                    || air.HasFlag(Air.E) && x == X + 1)
                {
                    child.Add(GroundChild(x, Y + groundHeight, Z));
                }
                else
                {
                    for (var z = Z - 1; z <= Z + 1; z++)
                        if (air.HasFlag(Air.S) && z == Z - 1
                            || air.HasFlag(Air.N) && z == Z + 1)
                        {
                            child.Add(GroundChild(x, Y + groundHeight, z));
                        }
                        else if (x == X && z == Z)
                        {
                            child.Add(GroundChild(x, Y + groundHeight, z));
                        }
                }

            return child.ToArray();
        }

        /// <summary>
        /// With no flags left after masking, the result is the single cell (X, Y, Z). Otherwise the
        /// Ground pattern repeats on the three layers Y to Y+2 at the section's own height. N alone
        /// gives the north row plus the centre on each layer, twelve cells.
        /// </summary>
        public SectionChild[] Wall()
        {
            var air = Orientation;
            RemoveInnerAir(ref air, _wallAir);
            if (air == Air.Null)
                return new SectionChild[] {WallChild(X, Y, Z)};
            var child = new List<SectionChild>();
            for (var y = Y; y <= Y + 2; y++)
            for (var x = X - 1; x <= X + 1; x++)
                if (air.HasFlag(Air.W) && x == X - 1
                    || air.HasFlag(Air.E) && x == X + 1)
                {
                    child.Add(WallChild(x, y, Z));
                }
                else
                {
                    for (var z = Z - 1; z <= Z + 1; z++)
                        if (air.HasFlag(Air.S) && z == Z - 1
                            || air.HasFlag(Air.N) && z == Z + 1)
                        {
                            child.Add(WallChild(x, y, z));
                        }
                        else if (x == X && z == Z)
                        {
                            child.Add(WallChild(x, y, z));
                        }
                }

            return child.ToArray();
        }

        /// <summary>
        /// Keeps Center and uses the same three-layer pattern as Wall but has no early return. With
        /// no direction flags it still gives the centre cell on each layer, three cells in all.
        /// </summary>
        public SectionChild[] Center()
        {
            var air = Orientation;
            RemoveInnerAir(ref air, _centerAir);
            var child = new List<SectionChild>();
            for (var y = Y; y <= Y + 2; y++)
            for (var x = X - 1; x <= X + 1; x++)
                if (air.HasFlag(Air.W) && x == X - 1
                    || air.HasFlag(Air.E) && x == X + 1)
                {
                    child.Add(CenterChild(x, y, Z));
                }
                else
                {
                    for (var z = Z - 1; z <= Z + 1; z++)
                        if (air.HasFlag(Air.S) && z == Z - 1
                            || air.HasFlag(Air.N) && z == Z + 1)
                        {
                            child.Add(CenterChild(x, y, z));
                        }
                        else if (x == X && z == Z)
                        {
                            child.Add(CenterChild(x, y, z));
                        }
                }

            return child.ToArray();
        }

        /// <summary>
        /// Always starts with the cell below, (X, Y-1, Z), and returns just that when only Ground
        /// or nothing is left. Middle adds the 2×2 block from (X, Z) to (X+1, Z+1). West takes
        /// precedence over East: West adds (X-1, Z) and (X-1, Z+1), while East alone adds only
        /// (X+1, Z+1). South takes precedence over North: South adds (X, Z-1) and (X+1, Z-1), while
        /// North alone adds only (X, Z+1). Each diagonal adds its one corner.
        /// </summary>
        public SectionChild[] SupportGround()
        {
            var air = Orientation;
            RemoveInnerAir(ref air, _groundAir);
            var result = new List<SectionChild>();
            result.Add(GroundChild(X, Y - 1, Z));
            if (air == Air.Ground || air == Air.Null)
                return result.ToArray();
            if (air.HasFlag(Air.Middle))
                for (var z = Z; z <= Z + 1; z++)
                for (var x = X; x <= X + 1; x++)
                    result.Add(GroundChild(x, Y - 1, z));

            if (air.HasFlag(Air.West))
                for (var z = Z; z <= Z + 1; z++)
                    result.Add(GroundChild(X - 1, Y - 1, z));
            else if (air.HasFlag(Air.East)) result.Add(GroundChild(X + 1, Y - 1, Z + 1));
            if (air.HasFlag(Air.South))
                for (var x = X; x <= X + 1; x++)
                    result.Add(GroundChild(x, Y - 1, Z - 1));
            else if (air.HasFlag(Air.North)) result.Add(GroundChild(X, Y - 1, Z + 1));
            if (air.HasFlag(Air.NorthWest)) result.Add(GroundChild(X - 1, Y - 1, Z + 1));
            if (air.HasFlag(Air.NorthEast)) result.Add(GroundChild(X + 1, Y - 1, Z + 1));
            if (air.HasFlag(Air.SouthWest)) result.Add(GroundChild(X - 1, Y - 1, Z - 1));
            if (air.HasFlag(Air.SouthEast)) result.Add(GroundChild(X + 1, Y - 1, Z - 1));
            return result.ToArray();
        }

        /// <summary>
        /// Empty when only Ground or nothing remains; otherwise gives one cell in the section's own
        /// layer for each direction set, up to eight. Each cell is tagged with that direction
        /// instead of the section's Orientation.
        /// </summary>
        public SectionChild[] SupportAir()
        {
            var air = Orientation;
            RemoveInnerAir(ref air, _groundAir);
            if (air == Air.Ground || air == Air.Null)
                return new SectionChild[] { };
            var result = new List<SectionChild>();
            if (air.HasFlag(Air.West)) result.Add(new SectionChild(X - 1, Y, Z, Air.West));
            if (air.HasFlag(Air.East)) result.Add(new SectionChild(X + 1, Y, Z, Air.East));
            if (air.HasFlag(Air.North)) result.Add(new SectionChild(X, Y, Z + 1, Air.North));
            if (air.HasFlag(Air.South)) result.Add(new SectionChild(X, Y, Z - 1, Air.South));
            if (air.HasFlag(Air.NorthWest)) result.Add(new SectionChild(X - 1, Y, Z + 1, Air.NorthWest));
            if (air.HasFlag(Air.NorthEast)) result.Add(new SectionChild(X + 1, Y, Z + 1, Air.NorthEast));
            if (air.HasFlag(Air.SouthWest)) result.Add(new SectionChild(X - 1, Y, Z - 1, Air.SouthWest));
            if (air.HasFlag(Air.SouthEast)) result.Add(new SectionChild(X + 1, Y, Z - 1, Air.SouthEast));
            return result.ToArray();
        }

        /// <summary>
        /// Gives nothing when no directions remain. Otherwise it gives the section's own column
        /// from Y to Y+2, plus one more column west or else east and one north or else south, so 3,
        /// 6 or 9 cells. West|North gives 9, and West|East gives 6 because East is then skipped.
        /// </summary>
        public SectionChild[] SupportWall()
        {
            var air = Orientation;
            RemoveInnerAir(ref air, _wallAir);
            var result = new List<SectionChild>();
            if (air == Air.Null)
                return result.ToArray();
            result.Add(WallChild(X, Y, Z));
            result.Add(WallChild(X, Y + 1, Z));
            result.Add(WallChild(X, Y + 2, Z));

            if (air.HasFlag(Air.West))
            {
                result.Add(WallChild(X - 1, Y, Z));
                result.Add(WallChild(X - 1, Y + 1, Z));
                result.Add(WallChild(X - 1, Y + 2, Z));
            }
            else if (air.HasFlag(Air.East))
            {
                result.Add(WallChild(X + 1, Y, Z));
                result.Add(WallChild(X + 1, Y + 1, Z));
                result.Add(WallChild(X + 1, Y + 2, Z));
            }

            if (air.HasFlag(Air.North))
            {
                result.Add(WallChild(X, Y, Z + 1));
                result.Add(WallChild(X, Y + 1, Z + 1));
                result.Add(WallChild(X, Y + 2, Z + 1));
            }
            else if (air.HasFlag(Air.South))
            {
                result.Add(WallChild(X, Y, Z - 1));
                result.Add(WallChild(X, Y + 1, Z - 1));
                result.Add(WallChild(X, Y + 2, Z - 1));
            }

            return result.ToArray();
        }

        /// <summary>
        /// Same columns as SupportWall, built with CenterChild, but with no empty case: with no
        /// directions it still returns the three cells of the section's own column.
        /// </summary>
        public SectionChild[] SupportBarrle()
        {
            var air = Orientation;
            RemoveInnerAir(ref air, _wallAir);
            var result = new List<SectionChild>();
            result.Add(CenterChild(X, Y, Z));
            result.Add(CenterChild(X, Y + 1, Z));
            result.Add(CenterChild(X, Y + 2, Z));
            if (air.HasFlag(Air.West))
            {
                result.Add(CenterChild(X - 1, Y, Z));
                result.Add(CenterChild(X - 1, Y + 1, Z));
                result.Add(CenterChild(X - 1, Y + 2, Z));
            }
            else if (air.HasFlag(Air.East))
            {
                result.Add(CenterChild(X + 1, Y, Z));
                result.Add(CenterChild(X + 1, Y + 1, Z));
                result.Add(CenterChild(X + 1, Y + 2, Z));
            }

            if (air.HasFlag(Air.North))
            {
                result.Add(CenterChild(X, Y, Z + 1));
                result.Add(CenterChild(X, Y + 1, Z + 1));
                result.Add(CenterChild(X, Y + 2, Z + 1));
            }
            else if (air.HasFlag(Air.South))
            {
                result.Add(CenterChild(X, Y, Z - 1));
                result.Add(CenterChild(X, Y + 1, Z - 1));
                result.Add(CenterChild(X, Y + 2, Z - 1));
            }

            return result.ToArray();
        }

        /// <summary>
        /// The three child builders are alike; each copies the section's full Orientation, not the
        /// masked flags.
        /// </summary>
        private SectionChild CenterChild(int x, int y, int z) => new SectionChild(x, y, z, Orientation);

        private SectionChild WallChild(int x, int y, int z) => new SectionChild(x, y, z, Orientation);

        private SectionChild GroundChild(int x, int y, int z) => new SectionChild(x, y, z, Orientation);

        /// <summary>
        /// Ordering comes from GlobalPosition.CompareGroundRoomWall, so sorting a list of sections
        /// follows that rule.
        /// </summary>
        public int CompareTo(Section other) => GlobalPosition.CompareGroundRoomWall(this, other);

        /// <summary>
        /// Drops the inner flags (Ground, Center) the kept one is not, so the directions stay with
        /// the kept flag.
        /// </summary>
        private static void RemoveInnerAir(ref Air air, Air keep)
        {
            // With Orientation West|Ground|Center and keep Ground, the result is West|Ground; with
            // keep Center it is West|Center.
            air &= ~((Air.Ground | Air.Center) & ~keep);
        }
    }

    /// <summary>
    /// Value type, so each copy is independent; Position is filled from the integers only in the
    /// constructors, and later writes to X, Y or Z do not update it.
    /// </summary>
    public struct SectionChild
    {
        public int X;
        public int Y;
        public int Z;
        public Air Orientation;

        public Vector3 Position;

        public SectionChild(int x, int y, int z, Air orientation)
        {
            X = x;
            Y = y;
            Z = z;
            Position = new Vector3(x, y, z);
            Orientation = orientation;
        }

        public SectionChild(Location location, Air orientation)
        {
            X = location.X;
            Y = location.Y;
            Z = location.Z;
            Position = new Vector3(location.X, location.Y, location.Z);
            Orientation = orientation;
        }

        /// <summary>
        /// Matches on grid coordinates only, ignoring orientation and Position, and returns a bool
        /// rather than an ordering; a null section throws NullReferenceException.
        /// </summary>
        public bool CompareTo(Section section) => section.X == X && section.Y == Y && section.Z == Z;
    }
}
