/*
 * Fills the child enemy icons in order from a list of names. The children, inactive ones included,
 * are collected once on the first call. Icons past the end of the list keep their previous sprite.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Survival.Islands.View.Windows.MapWindows.SwimIsland
{
    public class IslandEnemyView : MonoBehaviour
    {
        private List<IslandEnemyIcon> _icons;
        
        public void Set(List<string> icons)
        {
            if (_icons == null) _icons = GetComponentsInChildren<IslandEnemyIcon>(true).ToList();
            icons.Select((name, id) => { _icons[id].Set(name); return 0; }).ToList();
        }
    }
}
