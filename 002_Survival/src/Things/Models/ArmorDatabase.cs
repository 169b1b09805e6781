using System.Collections.Generic;
using Other;
using UnityEngine;

namespace Things.Models
{
    /// <summary>
    /// The armour settings asset the survival settings hold.
    /// </summary>
    [CreateAssetMenu]
    public class ArmorDatabase : ScriptableObject
    {
        /// <summary>
        /// The armour bands and the share of damage each takes off.
        /// </summary>
        public List<ArmorValue> Values;
    }
}
