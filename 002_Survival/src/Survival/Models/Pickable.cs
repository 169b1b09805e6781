/*
 * A serializable pickable whose uid is its name. It has an icon and a special flag, and it returns
 * its fixed serialized item array as its entries.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Survival.Models
{
    [System.Serializable]
    public class Pickable : IPickable
    {
        [SerializeField] private string _name;
        [SerializeField] private string _icon;
        [SerializeField] private bool _special;
        [SerializeField] private ItemEntry[] _items;

        public string Icon => _icon;

        public string Uid => _name;
        public bool Special => _special;

        public IEnumerable<IItemEntry> GetEntries() => _items;
    }
}
