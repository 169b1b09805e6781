/*
 * Serializable armor range, minimum and maximum, with a float Reduction.
 */
using System;

namespace Other
{
    [Serializable]
    public class ArmorValue
    {
        public int MinArmor;

        public int MaxArmor;

        public float Reduction;
    }
}
