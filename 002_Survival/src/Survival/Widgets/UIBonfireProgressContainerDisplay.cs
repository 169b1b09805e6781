/*
 * Passes bonfire slot commands on to an array of UIBonfireProgressSlot views. Slots are addressed
 * by one-based number, so a caller's slot n is array position n - 1. Cost, hint, view and focus
 * calls that take no index go to the first slot only, while the icon, reset, refresh and listener
 * calls reach every slot. Listen wraps each callback so it reports the slot's one-based number
 * back to the caller.
 */
using Survival.Models;
using Survival.Widgets.UI;
using System;
using Things.Models;
using UnityEngine;

namespace Survival.Widgets
{
    public class UIBonfireProgressContainerDisplay : MonoBehaviour
    {
        [SerializeField] public UIBonfireProgressSlot[] _slots;

        public void SetCostBuyCells(int buyCost, bool firstBuy)
        {
            _slots[0].SetCost(buyCost);
        }

        public void SetCostSpeedUp(int index, int cost)
        {
            // Index 1 is the first slot; 0 or a number above the array length throws
            // IndexOutOfRangeException.
            _slots[index - 1].SetCost(cost);
        }

        public void SetDublonIcon(bool cond)
        {
            for (int i = 0; i < _slots.Length; i++)
            {
                _slots[i].SetDublonIcon(cond);
            }
        }

        public void SetSlot(int index, int condition)
        {
            _slots[index - 1].SetSlot(condition);
        }

        public void SetItem(int index, Item sprite, int count, string buttonText)
        {
            _slots[index - 1].SetItem(sprite, count, buttonText);
        }

        public void ResetItem(int index)
        {
            _slots[index - 1].ResetItem();
        }

        public void SetTimer(int index, int time)
        {
        }

        public void Listen(Action<int> onBuy, Action<int> onTake, Action<int> onSpeedUp, Action<int> onFirstBuy)
        {
            for (int i = 0; i < _slots.Length; i++)
            {
                // Copying i gives each lambda its own slot number; capturing i directly would make
                // every callback see the loop's final value.
                int j = i;
                // Only onTake is called with ?. so it alone may be null; the other three handlers
                // must be set.
                _slots[j].Listen(() => onBuy(j + 1), () => onTake?.Invoke(j + 1), () => onSpeedUp(j + 1), () => onFirstBuy(j + 1));
            }
        }

        public void Unlisten()
        {
            for (int i = 0; i < _slots.Length; i++)
            {
                _slots[i].Unlisten();
            }
        }

        public void SetBlink(int index, bool cond)
        {
            _slots[index - 1].SetBlink(cond);
        }

        public void ShowHint(int index, string text, string icon)
        {
            _slots[index - 1].ShowHint(text, icon);
        }

        public void Activate(int index, bool cond)
        {
            _slots[index - 1].Activate(cond);
        }

        /// <summary>
        /// Buy and first-buy get empty handlers and take gets null, so only speed-up presses reach
        /// the caller.
        /// </summary>
        public void Listen(Action<int> onSpeedUp) => Listen(_ => { }, null, onSpeedUp, _ => { });

        public void ResetView()
        {
            foreach (var slot in _slots)
                slot.ResetItem();
        }

        /// <summary>
        /// The first slot's label: the key's text, the recipe's tag and its time.
        /// </summary>
        public void SetView(string key, string tag, int timer, string time) => _slots[0].ShowHint(tag, time);

        public void FocusButton(bool flashing) => _slots[0].SetBlink(flashing);

        /// <summary>
        /// The item image of each slot, with its blink; slots are shown where a recipe uses them
        /// (or whose condition is set).
        /// </summary>
        [SerializeField] public UIBonfireSlotSprite[] _sprites = new UIBonfireSlotSprite[0];

        public void Refresh()
        {
            // A slot whose item is -1 is deactivated; any other item value activates it.
            foreach (var slot in _slots)
                slot.Activate(slot.item != -1);
        }

        public void Refresh(int index, int condition) => SetSlot(index, condition);
    }
}
