using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Every skill the player can learn.
    /// </summary>
    [CreateAssetMenu(menuName = "Settings/Skills/Skills data", fileName = nameof(SkillsData))]
    public class SkillsData : ScriptableObject
    {
        public SkillValue[] data;
    }
}
