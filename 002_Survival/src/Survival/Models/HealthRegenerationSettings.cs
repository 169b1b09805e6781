/*
 * Maps a level to a serialized health regeneration amount and carries a runtime on/off flag.
 */
using UnityEngine;

namespace Survival.Models
{
    [CreateAssetMenu(menuName = ApplicationModel.APP_NAME + "/Health Regeneration settings", fileName = "HealthRegenerationSettings")]
    public class HealthRegenerationSettings : ScriptableObject
    {
        [SerializeField]
        private int _withoutCanopy;

        [SerializeField]
        private int[] _healthByLevel;

        public int GetAmountRegeneration(int level)
        {
            int result;
            // Zero or negative levels use the no-canopy amount; level n reads index n-1, so level
            // 1 gives element 0, and a level beyond the array throws.
            if (level <= 0)
            {
                result = _withoutCanopy;
            }
            else
            {
                result = _healthByLevel[level - 1];
            }
            return result;
        }

        /// <summary>
        /// Whether the regeneration a video gives is on.
        /// </summary>
        public bool IsActive { get; set; }
    }
}
