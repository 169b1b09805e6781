/*
 * An asset listing the premium window's panel settings; Get reads by index and throws outside
 * 0..Length-1.
 */
using UnityEngine;

namespace MainScreen.Premium
{
    [CreateAssetMenu]
    public class PremiumWindowSettings : ScriptableObject
    {
        [SerializeField] private PremiumWindowPanelSetting[] _settings;

        public PremiumWindowPanelSetting Get(int index) => _settings[index];
        public int Length => _settings.Length;
    }
}
