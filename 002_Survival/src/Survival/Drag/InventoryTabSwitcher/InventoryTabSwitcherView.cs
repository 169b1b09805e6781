/*
 * Holds the tab buttons and routes their events to the manager. Clicks report the tab index plus
 * one, while drag ends report the plain index. Set and SetNotShowQuantity forward to the tab at
 * the given index.
 */
using System;
using UnityEngine;

namespace Survival.Drag.InventoryTabSwitcher
{
    public class InventoryTabSwitcherView : MonoBehaviour
    {
        [SerializeField] private InventoryTab[] _tabs;
        public void Set(int index, bool isEnabled, bool isActive)
        {
            _tabs[index].Set(isEnabled, isActive);
        }

        public void SetNotShowQuantity(int index, int quantity)
        {
            _tabs[index].SetNotShowQuantity(quantity);
        }
        
        public void Listen(Action<int> onClick, Action<int> onEndDrag)
        {
            for (var i = 0; i < _tabs.Length; i++)
            {
                // Copying i keeps each click closure bound to its own tab rather than the final
                // loop value.
                var index = i;
                _tabs[i].ListenEndDrag(onEndDrag,i);
                _tabs[i].Listen(() =>
                {
                    onClick(index + 1);
                });
            }
        }

        public void Unlisten()
        {
            foreach (var t in _tabs)
                t.Unlisten();
        }
    }
}
