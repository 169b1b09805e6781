/*
 * Shows a lock's panel. Listen connects the slot container to the injected container, the drag
 * item and the inventory callbacks, and it also wires the button and sets the header, description,
 * button texts and icon. Set loads a storage into the container, RefreshDescription lists what
 * each slot still needs, and Refresh updates the background and the grey overlay. Unlisten
 * detaches the button and destroys the descriptions it created.
 */
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using Containers;
using Containers.Models;
using Survival.Widgets;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace InteractionObjects.LongUnlock
{
    public class UILongUnlockPanel : AbstractPanel
    {
        [SerializeField] private Image _image;
        
        [SerializeField] private Text _header;
        [SerializeField] private Text _descriprion;
        [SerializeField] private Text _buttonText;
        [SerializeField] private Image _grey;
        
        [SerializeField] private UISimpleButton _button;
        [SerializeField] private LockContainerDisplay _container;
        [Inject] private DiContainer _di;
        [Inject] private UIDragItem _dragItem;

        private List<InteractableDescription.Views.ItemObjectFindDescription> _descriptions =
            new List<InteractableDescription.Views.ItemObjectFindDescription>();
        
        public void Listen(System.Action onClick, LongUnlockData.TextKeys texts,
            System.Action<int, IStorage> onInventory, System.Action<int, IStorage> onInventoryDrag, string icon)
        {
            _container.Listen(_di, _dragItem, onInventory, onInventoryDrag);
            _button.Listen(onClick);
            _header.text = texts.Header;
            _descriprion.text = texts.Description;
            _buttonText.text = texts.Button;
            _image.overrideSprite = Util.GetAtlasIcon(icon);
        }
        public void Set(IStorage storage)
        {
            _container.Initialize(storage);
        }
        public void SetButton(bool enable)
        {
            // Calls the button's Listen with no arguments, then sets its visual to Normal when
            // enabled and to Blocked otherwise.
            _button.Listen();
            _button.SetVisual(enable ? UISimpleButton.State.Normal : UISimpleButton.State.Blocked);
        }

        public override void Unlisten()
        {
            _button.Unlisten();
            ClearDescriptions();
            base.Unlisten();
        }
        
        
        public void RefreshDescription(IStorage storage)
        {
            // Old entries are destroyed first, so repeated refreshes do not stack descriptions.
            ClearDescriptions();
            
            for (int i = 0; i < storage.Length; i++)
            {
                var item = storage[i];
                // Only slots that hold something and still need items get a description; e.g. if
                // only slot 2 of 4 needs items, one description is made and SetAt(2) is called on
                // it.
                if (item.IsEmpty() || item.CountNeedItemId() == 0)
                    continue;
                
                // Descriptions are parented to the child at index 6 of the container's transform.
                var container = _container.RectTransform.GetChild(6);
                
                var description =
                    _di.InstantiatePrefabForComponent<InteractableDescription.Views.ItemObjectFindDescription>(
                            container);
                description.Set(item);
                description.SetAt(i);
                _descriptions.Add(description);
            } 
        }
        public void Refresh()
        {
            _container.SetBackground("available");
            // The grey overlay stays visible while the container is not Ready.
            _grey.gameObject.SetActive(!_container.Ready);
        }

        private void ClearDescriptions()
        {
            foreach (var description in _descriptions)
            {
                Object.Destroy(description.gameObject);
            }

            _descriptions.Clear();
        }
    }
}
