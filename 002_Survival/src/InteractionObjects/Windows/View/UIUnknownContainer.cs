/*
 * Displays the required items of the trade panel and its take-all button. Set clears the display's
 * children and instantiates one item prefab per active cell of the given storage, through the
 * injected container so the prefab's own injections are filled. Listen sets the header text,
 * description and button keys and binds the take-all command; RefreshRequired raises a GiveItem
 * signal; Unlisten frees the injected advertisement.
 */
using System;
using System.Linq;
using Acme.Gui.Abstractions;
using Acme.Localization.Components;
using Containers;
using Containers.Controllers;
using Containers.Models;
using DefaultNamespace;
using DG.Tweening;
using DropContainers.Panels;
using JetBrains.Annotations;
using Survival;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace InteractionObjects.Windows.View
{
    public class UIUnknownContainer : AbstractPanel
    {
        [SerializeField] private Text _header = null;
        [SerializeField] private UIDropContainerDisplay _required = null;
        [SerializeField] private TextLocalization _description = null;
        [SerializeField] private TextLocalization _descriptionRequired = null;
        [SerializeField] private TextLocalization _button;
        [SerializeField] private Survival.Widgets.UI.Button.UISimpleButton _onTakeAll;

        [Inject] private DiContainer _di;
        [Inject] private AdvertiseShow _advertise;

        public void Set(IStorage required)
        {
            _header.Pooled();
            _required.gameObject.SetActive(true);
            // The label comes from Lang.Default by key, not from the managers'
            // LocalizationManager.
            var label = Lang.Default.GetText("give_required_items_label");
            _header.text = label;
            Set(required, _required);
        }
        
        private void Set(IStorage storage, UIDropContainerDisplay container)
        {
            // Old entries are removed first so repeated calls do not stack items; Unity destroys
            // them at the end of the frame.
            foreach (Transform trans in container.ContainerTransform)
            {
                Destroy(trans.gameObject);
            }
            
            // With no container behind the storage the whole panel is hidden and nothing is built.
            if (storage.Container == null)
            {
                gameObject.SetActive(false);
                return;
            }
            
            var items = storage.Container.Cells.ToList();
            // A one-column display uses ItemPrefab; any other column count uses ColumnsItemPrefab.
            var prefab = container.Columns == 1 ? container.ItemPrefab : container.ColumnsItemPrefab;

            foreach (var item in items)
            {
                var cell = item;

                if (cell.State != CellState.Active)
                {
                    continue;
                }

                var entity = _di.InstantiatePrefab(prefab, container.ContainerTransform);

                // The item component may sit on the prefab's root or on one of its children.
                var drop = entity.GetComponent<UIDropContainerItem>();
                if (drop == null)
                {
                    drop = entity.GetComponentInChildren<UIDropContainerItem>();
                }
                if (drop == null)
                {
                    Debug.LogError($"UIDropContainerItem in the {prefab.name} prefab not found!");
                    // This stops the loop, so entries built before the failing one stay and later
                    // cells get none.
                    return;
                }
                
                // Each entry keeps the storage it came from and opens a pop-up when clicked.
                drop._required = storage;
                drop._item.PopUpOnClick = true;
                drop.Set(cell);
                // The detail view is optional; when present it shows the same cell.
                if (drop.DetailInfoView != null)
                {
                    drop.DetailInfoView.Set(cell);
                }
            }
        }

        public override void Unlisten()
        {
            _advertise.Free();
        }

        public void Listen(string header, string description, Action onTakeAll, string button = "")
        {
            _header.Pooled();
            
            _header.text = header;
            _description.Key = description;

            _onTakeAll.SetCommand(onTakeAll);
            
            // A null or empty button key falls back to "take_all".
            if (string.IsNullOrEmpty(button))
            {
                _button.Key = "take_all";
            }
            else
            {
                _button.Key = button;
            }
        }

        public void RefreshRequired(int number, Cell cell, string name, Color color)
        {
            // The model carries no item data, only the number, cell and color, and is sent under
            // the given name.
            var model = new ScrollGridItemModel(number, cell, null, color);
            Survival.Signals.Communication.GiveItem.Listen(name, model, false, null, null);
        }

        /// <summary>
        /// The panel goes (its object is destroyed).
        /// </summary>
        public void Destroy() => Destroy(gameObject);
    }
}
