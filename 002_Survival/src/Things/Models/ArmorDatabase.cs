using UnityEngine;

namespace Things.Models
{
    /// <summary>
    /// The armour settings asset the survival settings hold.
    /// </summary>
    [CreateAssetMenu]
    public class ArmorDatabase : ScriptableObject
    {
    }
}
