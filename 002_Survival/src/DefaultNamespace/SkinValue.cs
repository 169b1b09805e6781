/*
 * Serializable skin entry with an id, an icon string and an integer cost.
 */
using System;

namespace DefaultNamespace
{
    [Serializable]
    public class SkinValue
    {
        public string Id;
        public string Icon;
        public int Cost;
    }
}
