/*
 * Serializable integer grid coordinate with component-wise arithmetic and a space-separated text
 * form.
 */
using System;

namespace Construct.Model
{
    [Serializable]
    public class Location
    {
        public int X;
        public int Y;
        public int Z;

        /// <summary>
        /// Each operator returns a new Location and leaves both operands unchanged; a null operand
        /// throws NullReferenceException.
        /// </summary>
        public static Location operator +(Location a, Location b) =>
            new Location
            {
                X = a.X + b.X,
                Y = a.Y + b.Y,
                Z = a.Z + b.Z,
            };

        public static Location operator -(Location a, Location b) =>
            new Location
            {
                X = a.X - b.X,
                Y = a.Y - b.Y,
                Z = a.Z - b.Z,
            };

        public static Location operator *(Location a, Location b) =>
            new Location
            {
                X = a.X * b.X,
                Y = a.Y * b.Y,
                Z = a.Z * b.Z,
            };

        /// <summary>
        /// Integer division truncates toward zero, so (7,-7,3) / (2,2,2) gives (3,-3,1); a zero
        /// component in b throws DivideByZeroException.
        /// </summary>
        public static Location operator /(Location a, Location b) =>
            new Location
            {
                X = a.X / b.X,
                Y = a.Y / b.Y,
                Z = a.Z / b.Z,
            };

        public static Location operator *(Location a, int b) =>
            new Location
            {
                X = a.X * b,
                Y = a.Y * b,
                Z = a.Z * b,
            };

        /// <summary>
        /// Same truncation per component: (5,5,5) / 2 gives (2,2,2), and a divisor of 0 throws.
        /// </summary>
        public static Location operator /(Location a, int b) =>
            new Location
            {
                X = a.X / b,
                Y = a.Y / b,
                Z = a.Z / b,
            };

        /// <summary>
        /// Gives the three components separated by single spaces, for example "1 2 3".
        /// </summary>
        public override string ToString() => X + " " + Y + " " + Z;
    }
}
