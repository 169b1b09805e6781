/*
 * A loot or drop container panel: Set hands the storage to its drag container display, and Listen
 * wires the take-all, double and inventory callbacks together with a quit callback. Listen and
 * Unlisten are paired through the _onListen flag, so a repeated call of either is ignored until
 * the other has run. The stored quit callback runs when Unity reports an application quit or a
 * pause. The double button switches between a video look and a dublons look with its cost, and
 * Dialog asks a yes/no question through the injected WindowsController.
 */
using Acme;
using Acme.Gui.Abstractions;
using Acme.Localization.Components;
using Containers;
using DefaultNamespace;
using InteractableDescription.Views;
using Survival.Widgets;
using Survival.Widgets.UI.Button;

using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Views.UIPanels
{
    public class UIDropContainerPanel : AbstractPanel
    {
        [SerializeField] private Text _header;

        [SerializeField] private TextLocalization _button;
        [SerializeField] private TextLocalization _description;

        [SerializeField] private UIDragContainerDisplay _inventory;

        [SerializeField] private UISimpleButton _onTakeAll;

        [SerializeField] private UISimpleButton _bank;

        /// <summary>
        /// Listen returns early when this is true and Unlisten when it is false; a second Listen
        /// keeps the first call's callbacks and localization keys.
        /// </summary>
        private bool _onListen = false;


        [Header("For video double")]
        [SerializeField] private UISimpleButton _onDouble;
        [SerializeField] private GameObject _forVideoDouble;
        [SerializeField] private GameObject _forDublonsDouble;
        [SerializeField] private Text _costDouble;
        [SerializeField] private Animator _inventoryFull;

        [Inject] private DiContainer _di;
        [Inject] private AdvertiseShow _advertise;

        private List<ItemObjectFindDescription> _descriptions;

        /// <summary>
        /// Set by Listen and cleared by Unlisten; Unity's quit and pause messages read it.
        /// </summary>
        private Action _onApplicationQuit;

        public void Set(IStorage storage)
        {
            // Passes the storage straight to the display; the Content property is separate and is
            // not set here.
            _inventory.Initialize(storage);
        }

        public void ShowInventoryFull()
        {
            // The animator needs a "Show" trigger parameter; NoSpaceContainer returns this same
            // animator.
            _inventoryFull.SetTrigger("Show");
        }

        public override void Unlisten()
        {
            if (!_onListen)
                return;
            // The flag is cleared before the widgets are unlistened, so the next Listen goes
            // through.
            _onListen = false;
            // _bank is unlistened here although Listen never wires it; OnBank does that, at any
            // time.
            _onTakeAll.Unlisten();
            _onDouble.Unlisten();
            _bank.Unlisten();
            _inventory.Unlisten();
            // Dropping the callback means a quit or a pause after Unlisten does not run the old
            // handler.
            _onApplicationQuit = null;
        }

        public void Listen(Action onTakeAll, Action onDouble, Action<int, IStorage> onInventory, Action<int, IStorage> onInventoryDrag,
                                                      UIDragItem dragItem, Action onApplicationQuit, string button = "", string description = "")
        {
            if (_onListen)
                return;
            _onListen = true;
            _onTakeAll.Listen(onTakeAll);
            _onDouble.Listen(onDouble);
            // The display takes the click and drag callbacks and the shared drag item together.
            _inventory.Listen(onInventory, onInventoryDrag, dragItem);
            _onApplicationQuit = onApplicationQuit;
            // Both localization keys are replaced on every Listen that gets past the guard.
            _button.Key = button;
            _description.Key = description;
        }

        public void SetParameters(string header)
        {
            _header.text = header;
        }

        public void Refresh()
        {
            _inventory.Refresh();
        }

        /// <summary>
        /// The double button looks like the video's, or else like the dublons'.
        /// </summary>
        public void ShowVideoButton(bool cond)
        {
            // Exactly one look is active: true shows the video object and hides the dublons one,
            // and false does the reverse.
            _forVideoDouble.SetActive(cond);
            _forDublonsDouble.SetActive(!cond);
        }

        public void SetDoubleCost(int cost)
        {
            // For example, 50 shows as "50".
            _costDouble.text = cost.ToString();
        }

        private void OnApplicationQuit()
        {
            _onApplicationQuit?.Invoke();
        }

        /// <summary>
        /// Only pausing (true) fires the callback; resuming passes false and does nothing. The
        /// callback is not cleared after it runs, so a pause and a later quit both invoke it.
        /// </summary>
        private void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus)
                _onApplicationQuit?.Invoke();
        }

        public void OnBank(Action onBank)
        {
            // This is not guarded by _onListen and can be called before or after Listen.
            _bank.Listen(onBank);
        }

        /// <summary>
        /// What the panel tells its manager: the player has what it needs, or asks to take all; its take-all
        /// button and the place its container is laid out in.
        /// </summary>
        public readonly UnityEngine.Events.UnityEvent OnEnoughIngredients = new UnityEngine.Events.UnityEvent();
        public readonly UnityEngine.Events.UnityEvent OnGiveAll = new UnityEngine.Events.UnityEvent();

        public Button TakeAll => _onTakeAll.Button;

        public Transform Container => _inventory.transform;

        [Inject] private Acme.Gui.Controllers.WindowsController _windows;

        /// <summary>
        /// The panel's header, as the screen it is opened on names it.
        /// </summary>
        public void Set(string header, Survival.Windows.ScreenState state)
        {
            _header.text = header;
        }

        /// <summary>
        /// Asks the player (a yes/no popup); yes runs the action.
        /// </summary>
        public void Dialog(string header, string content, Action onYes, string caller) =>
            _windows.Open<Survival.Windows.YesNoPopupManager, Survival.Windows.YesNoPopupManager.Data>(
                new Survival.Windows.YesNoPopupManager.Data { Uid = caller, Title = header, Description = content, OnYes = onYes });

        /// <summary>
        /// The take-all and double buttons, the storage the panel holds, the shadow over a box's things and
        /// the inventory-full sign.
        /// </summary>
        [SerializeField] private GameObject _boxShadow;

        /// <summary>
        /// The same Button as TakeAll, which is _onTakeAll.Button.
        /// </summary>
        public Button TakeBtn => TakeAll;

        public Button DoubleBtn => _onDouble.Button;

        /// <summary>
        /// An auto-property that the panel itself never fills; whoever sets it decides what it
        /// holds.
        /// </summary>
        public IStorage Content { get; set; }

        public GameObject BoxShadow => _boxShadow;

        public Animator NoSpaceContainer => _inventoryFull;
    }
}
