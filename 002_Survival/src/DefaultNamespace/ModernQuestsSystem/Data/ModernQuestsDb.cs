/*
 * A quest list asset, created from the Settings/Quests menu; Items and Get both return the same
 * stored list, so changes made through either are shared.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DefaultNamespace.ModernQuestsSystem.Data
{
    /// <summary>
    /// Every quest definition of the game.
    /// </summary>
    [CreateAssetMenu(menuName = "Settings/Quests/Modern quests", fileName = nameof(ModernQuestsDb))]
    public class ModernQuestsDb : ScriptableObject
    {
        [SerializeField] private List<ModernQuest> _items = new List<ModernQuest>();

        public List<ModernQuest> Items => _items;

        public List<ModernQuest> Get() => _items;
    }
}
