/*
 * Shows a storage's cells in a drag container, wraps each cell's item component in an interactive
 * inventory component, and drives the buy and video-buy buttons for extending the inventory.
 * SetInventory stores the storage and rebuilds the wrappers, and both Refresh overloads dispose
 * the old wrappers first. Listen connects the caller's callbacks, while SetAvailableItems and
 * ResetAvailable mark which cells accept a drop.
 */
using Acme.Gui.Abstractions;
using InteractableInterface.StandartView;
using System;
using System.Collections.Generic;
using System.Linq;
using Survival.Widgets.UI.Button;
using Zenject;
using Construct.Controllers;
using Construct.Model;
using Containers;
using Survival.Widgets;
using InteractableInterface.Helpers;
using UnityEngine;
using UnityEngine.Playables;

public class UIInventoryPanelExtendable : AbstractPanel
{
    [SerializeField]
    protected UIDragContainerDisplay _inventory;
    [SerializeField]
    protected UISimpleButton _buyCells;
    [SerializeField]
    protected UISimpleButton _buyVideo;
    [SerializeField]
    private UnityEngine.UI.Text _cost;
    [SerializeField]
    private Survival.UIController.ScrollToObject _scroll;
    [SerializeField]
    private NewInventorySizeFitter _fitter;
    [SerializeField]
    private GameObject _line;
    [Inject]
    protected DiContainer _di;

    protected IStorage _inventoryStorage;
    /// <summary>
    /// Holds one wrapper per displayed component, in the same order as _inventorySimple.
    /// </summary>
    protected List<InteractableComponentInventory> _interactableList;
    protected List<InteractableComponent> _inventorySimple;

    public void SetBlink(bool cond, int index)
    {
    }
    private void InitializeInteractableInventory()
    {
        if(_inventoryStorage!=null)
        {
            _inventory.RefreshStorage(_inventoryStorage);
            _inventorySimple = _inventory.GetInventory<InteractableComponent>();

            var caster = new InteractableCasterToInterface();

            // Both sequences follow the order of _inventorySimple, so index i pairs each cast with
            // the component it came from.
            var backInventory = _inventorySimple.Select(component => component.GetModel<InteractiveItemModel>());
            var estimatedInventory = backInventory.Select(componentData => caster.Cast(false, true, true, true, componentData));

            var cells = new List<InteractableComponentInventory>();
            for (int i = 0; i < estimatedInventory.Count(); i++)
            {
                // Each cell gets a fresh wrapper from the container, and Refresh disposes these
                // before they are rebuilt.
                var invComponent = _di.Resolve<InteractableComponentInventory>();
                invComponent.Cast(estimatedInventory.ToArray()[i], _inventorySimple.ToArray()[i]);
                invComponent.renderType = ComponentRenderType.Activatable;
                cells.Add(invComponent);
            }

            _interactableList = cells;

            RefreshInteractable();
        }
        else
        {
            Debug.Log("storage is null");
        }
    }

    public void SetInventory(IStorage storage)
    {
        _inventoryStorage = storage;
        _inventory.RefreshStorage(_inventoryStorage);
        _inventorySimple = _inventory.GetInventory<InteractableComponent>();
        InitializeInteractableInventory();
    }

    public virtual void Listen(Action<int, IStorage> onInventory, Action<int, IStorage> onInventoryDrag,
        Action onBuy, Action onBuyVideo, UIDragItem dragItem)
    {
        // The null-conditional calls let a panel that has no inventory or no button skip that
        // part.
        _inventory?.Listen(onInventory, onInventoryDrag, dragItem);
        // AddListener accumulates, so each Listen call adds another handler; Unlisten detaches
        // only the inventory, not these buttons.
        _buyCells?.Button?.onClick.AddListener(() => onBuy?.Invoke());
        _buyVideo?.Button?.onClick.AddListener(() => onBuyVideo?.Invoke());
    }

    public override void Unlisten()
    {
        _inventory?.Unlisten();
    }

    public virtual void Refresh()
    {
        // This needs a prior SetInventory with a non-null storage; before that, _interactableList
        // is null and this loop throws NullReferenceException.
        foreach (var comp in _interactableList)
            comp.Dispose();

        _interactableList.Clear();

        SetInventory(_inventoryStorage);
    }

    public void Refresh(int cost, IStorage storage)
    {
        _cost.text = cost.ToString();
        // Unlike Refresh(), this overload also works on a panel that has never been filled.
        if (_interactableList != null)
        {
            foreach (var comp in _interactableList)
                comp.Dispose();
            _interactableList.Clear();
        }
        SetInventory(storage);
    }

    public void SetButtonVisible(bool buy, bool videoBuy, int extendSize)
    {
        // The video button takes precedence: when videoBuy is true only it is shown; otherwise the
        // buy button ends up active exactly when buy is true.
        if (videoBuy)
        {
            _buyVideo.gameObject.SetActive(true);
            _buyCells.gameObject.SetActive(false);
        }
        else
        {
            _buyVideo.gameObject.SetActive(false);
            _buyCells.gameObject.SetActive(true);
            _buyCells.gameObject.SetActive(buy);
        }
    }
    
    protected void RefreshInventory()
    {
        _inventory.Refresh();
    }

    private void RefreshInteractable()
    {
        var inventories = new List<InteractableComponentInventory>();
        foreach (InteractableComponentInventory comp in _interactableList)
            inventories.Add(comp);

        for (int i = 0; i < inventories.Count; i++)
            inventories[i].Cast(inventories[i].CastedData.ToArray()[i], _inventorySimple.ToArray()[i]);
    }

    /// <summary>
    /// The next size's offer: its price on the second buy button.
    /// </summary>
    public void SetNext(Survival.Drag.PlayerBackpacks.PlayerBackpackSettings next) => _cost.text = next.Cost.ToString();

    /// <summary>
    /// These expose the buy-cells button object and, through dublonsRed, the cost label, so callers
    /// can style them directly.
    /// </summary>
    public GameObject nextSecond => _buyCells.gameObject;

    public UnityEngine.UI.Text dublonsRed => _cost;

    /// <summary>
    /// Only the cells holding one of the things take a drop; ResetAvailable lets every cell take one.
    /// </summary>
    public void SetAvailableItems(Things.Models.Item[] things)
    {
        // A null storage gives a bound of 0, so no cell is touched, and IndexOf matches items
        // using Equals.
        for (var i = 0; i < (_inventoryStorage?.Length ?? 0); i++)
            _inventory.SetItemParams(i, System.Array.IndexOf(things, _inventoryStorage.Cells[i].Thing) >= 0);
    }

    public void ResetAvailable(Things.Models.Item[] things)
    {
        // This uses the same null-storage bound as SetAvailableItems.
        for (var i = 0; i < (_inventoryStorage?.Length ?? 0); i++)
            _inventory.SetItemParams(i, true);
    }
}
