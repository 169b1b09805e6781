/*
 * Acts as a station input slot that does nothing through most of the interactable interface
 * (Listen, Select, Deselect and SetComponentUid are empty) and works only through OnClick. OnClick
 * takes the object two levels up the hierarchy as the cell and reads its item data, slot holder
 * and drag cell from it. It then hands the data to the drag cell together with two callbacks. Both
 * callbacks remove this object from the injected inventory selector and empty the holder. The pick
 * callback also clears KeepMeSelected on the manager's entry for ComponentUid, while the other
 * destroys this object.
 */
using System;
using InteractableInterface.Interfaces;
using InteractableInterface.Models;
using Survival.Widgets.UI.Cells_Controllers;
using UnityEngine;
using UnityEngine.EventSystems;
using Zenject;

namespace InteractableInterface.StandartView
{
    public class InteractableComponentStationInput : MonoBehaviour, IInteractableComponent
    {
        public string Uid;

        [Inject] private InteractableSelecterInventory _selecter;
        [Inject] private InteractableManager _interactableManager;
        private UIDragItemCell _cell;

        private Action<string, string> _onPress;

        public string ComponentUid { get; private set; }

        public string Path { get; set; }

        public bool IsCustomizedSelect => false;

        public InteractableViewType Type => InteractableViewType.None;

        public InteractableHandForcedDirection ForcedDirection => InteractableHandForcedDirection.None;

        public bool ParentUp { get; } = false;

        public bool WithShadow
        {
            get => false;
            set { }
        }

        public bool IsSelected { get; set; }

        public bool IsTextUp { get; }

        public void Listen(Action<string, string> onPress)
        {
        }

        public void Unlisten()
        {
        }

        public void Select()
        {
        }

        public void Deselect()
        {
        }

        public void SetComponentUid(string uid)
        {
        }

        public void OnClick()
        {
            GameObject cell = transform.parent.parent.gameObject;
            var data = cell.GetComponent<DataItemCell>();

            var holder = cell.GetComponent<CraftBlockSlotCellHolderController>();
            // The drag cell is looked up once and cached, while data and holder are fetched again
            // on every click.
            _cell ??= cell.GetComponent<UIDragItemCell>();

            _cell.Inject(data, (action) =>
                {
                    if (action == UIDragItemCell.Action.Pick)
                    {
                        _interactableManager.Find(ComponentUid).KeepMeSelected = false;
                        _selecter.Remove(gameObject);
                        holder.ViewController.ItemCount = 0;
                        holder.RemoveItem();
                    }
                },
                (prefab) =>
                {
                    _selecter.Remove(gameObject);
                    holder.ViewController.ItemCount = 0;
                    holder.RemoveItem();
                    // Removed from the selector first, then destroyed at once inside the callback
                    // rather than at frame end as Destroy would do.
                    DestroyImmediate(gameObject);
                });
        }
    }
}
