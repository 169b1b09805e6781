/*
 * One tab button in the inventory switcher. It tints itself by active state, shows a count badge,
 * and forwards the end of a drag onto it to the callback registered with its index.
 */
using System;
using InteractionObjects.LongUnlock;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Drag.InventoryTabSwitcher
{
    public class InventoryTab : UISimpleButton, IEndDrag
    {
        [SerializeField] private Color _inactiveTabColor;
        [SerializeField] private Color _activeTabColor;
        [SerializeField] private GameObject _enabledView;
        [SerializeField] private GameObject _disabledView;
        [SerializeField] private RedMarkerView _redMarker;
        private Image _image;
        private Action<int> _onDrag;
        private int _indexDrag;

        public void Set(bool isEnabled, bool isActive)
        {
            // The Image is looked up on the first call and cached for later calls.
            if (_image == null) _image = GetComponent<Image>();
            _image.color = isActive ? _activeTabColor : _inactiveTabColor;
        }

        public void SetNotShowQuantity(int quantity)
        {
            // Quantities of 0 or 1 hide the badge; 2 or more show the number.
            if (quantity > 1)
            {
                _redMarker.Set(quantity);
                _redMarker.gameObject.SetActive(true);
            }
            else
                _redMarker.gameObject.SetActive(false);
        }

        public void ListenEndDrag(Action<int> onDrag, int index)
        {
            _onDrag = onDrag;
            _indexDrag = index;
        }

        public void EndDrag()
        {
            // ListenEndDrag must have been called first, otherwise _onDrag is null and this call
            // throws.
            _onDrag(_indexDrag);
        }
    }
}
