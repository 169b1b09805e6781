/*
 * Drives the Christmas station's gift screen in two stages. Listen binds the six storage cells and
 * wires both close buttons to one close sequence. It then hides the free and video gift cells,
 * sets up a video button for each open but empty slot, and shows the make-gifts panel.
 * OpenCraftWindow or OpenTakeGiftsWindow later switch to the take-gifts panel and fill in the gift
 * counts and the dublon total. Deactivate and Unlisten remove click handlers.
 */
using System;
using Containers;
using Containers.Controllers;
using Containers.Models;
using Survival.Models;
using Survival.Widgets;
using Survival.Widgets.UI.Button;
using Survival.Widgets.UI.Cells_Controllers;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Views.Panels
{
    public class UIChristmasPanel : UIStationAbstractPanel
    {
        /// <summary>
        /// These two panels are switched as a pair: Listen shows the make panel, and both
        /// take-window methods show the take panel.
        /// </summary>
        [SerializeField, Header("Panels")] private GameObject _makeGiftsPanel;
        [SerializeField]private GameObject _takeGiftsPanel;
        
        /// <summary>
        /// The gift cells stay hidden from Listen until a take window shows them with their counts.
        /// </summary>
        [SerializeField, Header("Cells")] private UIDragItemCell _freeGift;
        [SerializeField]private UIDragItemCell _videoGift;
        [SerializeField, Header("Buttons")] private UISimpleButton _takeGiftsAndClose;
        /// <summary>
        /// Indexed by slot, 0 to 5, matching the cell behaviours.
        /// </summary>
        [SerializeField]private UISimpleButton[] _videoButtons;
        
        [SerializeField] private Text _dublonsCount;
        
        [Inject] DiContainer _container;
        
        public void Listen(System.Action onCollect, Action onTakeGiftsAndClose, Action<int> onOpenCell, 
            UIDragItem dragItem, IStorage storage)
        {
            // Indexes storage.Cells and _cellBeh up to 5, so both need at least six entries or
            // indexing throws.
            for (var i = 0; i < 6; i++)
            {
                var index = i;
                _cellBeh[index].Init(storage.Cells[index], UiCellColor.List.Regular);
            }

            // onClose runs and is then nulled, so a repeat click skips it but still calls
            // onTakeGiftsAndClose and onCollect again.
            void OnClose()
            {
                onClose?.Invoke();
                onClose = null;
                onTakeGiftsAndClose?.Invoke();
                onCollect?.Invoke();
            }
            _close.Clicked = OnClose;
            
            // Same sequence as OnClose, so both buttons close the screen the same way.
            void OnTakeGiftsAndClose()
            {
                onClose?.Invoke();
                onClose = null;
                onTakeGiftsAndClose?.Invoke();
                onCollect?.Invoke();
            }
            _takeGiftsAndClose.Clicked = OnTakeGiftsAndClose;

            // Both gift cells start non-draggable with no click handler; OpenTakeGiftsWindow turns
            // dragging on.
            _freeGift.InitDragDrop(false, dragItem, StationType.Christmas);
            _videoGift.InitDragDrop(false, dragItem, StationType.Christmas);
            _freeGift.PointerClicked = null;
            _videoGift.PointerClicked = null;

            _freeGift.gameObject.SetActive(false);
            _videoGift.gameObject.SetActive(false);
            
            // Runs after the cells are bound, because it disables drag or hides icons on those
            // same cells.
            SetButtonsEnable(onOpenCell);
            
            _makeGiftsPanel.SetActive(true);
            _takeGiftsPanel.SetActive(false);
        }
        
        /// <summary>
        /// For each slot below _fullCount, an empty slot gets a video button that calls onOpenCell,
        /// and a filled slot loses its button and dragging. Slots at or above _fullCount lose both
        /// the button and the icon. For example, with _fullCount 3 and only slot 0 holding a gift,
        /// slots 1 and 2 show buttons and slots 3 to 5 are blanked.
        /// </summary>
        private void SetButtonsEnable(Action<int> onOpenCell)
        {
            var interactMark = interactableManager.GetInteractable(InteractableInterface.Controllers.InteractableType.MarkSimple);
            for (var i = 0; i < 6; i++)
            {
                // The per-iteration copy makes each button's lambda report its own slot, not the
                // loop's final value.
                var index = i;
                var haveCell = _giftsBinder.haveGifts[index];
                
                if (_fullCount > index)
                {
                    if (!haveCell)
                    {
                        _videoButtons[index].transform.localScale = new Vector3(0.6538023f, 0.7532399f, 1f);
                        _videoButtons[index].gameObject.SetActive(true);
                        _videoButtons[index].Clicked = () => onOpenCell(index);
                        
                        // The same mark object is used for every slot, so calls for later slots
                        // run after an earlier slot's StartInteract.
                        interactMark.StartInteract(_videoButtons[index].GetComponent<RectTransform>());
                        continue;
                    }

                    interactMark.ForceStopInteract();
                    _videoButtons[index].gameObject.SetActive(false);
                    _cellBeh[index].InitDragDrop(false);
                }
                else
                {
                    interactMark.ForceStopInteract();
                    _videoButtons[index].gameObject.SetActive(false);
                    _cellBeh[index].IconImage.gameObject.SetActive(false);
                }
            }
        }

        public override void ContainerRegister() => Container = _container;

        public override void Unlisten()
        {
            Predicate = null;
            onCollect = null;
            onOpenCell = null;
            dragItem = null;
            _close.Clicked = null;
            _takeGiftsAndClose.Clicked = null;
        }

        public override void OpenCraftWindow(StationRecipe reciept)
        {
            base.OpenCraftWindow(reciept);
            
            _makeGiftsPanel.SetActive(false);
            _takeGiftsPanel.SetActive(true);
            
            // Shows the binder's count with an x prefix, for example "x12".
            _dublonsCount.text = $"x{_dublonsBinder.count}";
            _freeGift.gameObject.SetActive(true);
            _videoGift.gameObject.SetActive(true);
        }
        
        /// <summary>
        /// Cells with a positive Quantity become draggable; empty ones hide their icon and stay
        /// fixed. The cells array needs at least six entries.
        /// </summary>
        public void OpenTakeGiftsWindow(Cell[] cells, int amount)
        {
            for (var i = 0; i < 6; i++)
            {
                if (cells[i].Quantity > 0)
                    _cellBeh[i].InitDragDrop(true);
                else
                {
                    _cellBeh[i].IconImage.gameObject.SetActive(false);
                    _cellBeh[i].InitDragDrop(false);
                }
            }

            _freeGift.gameObject.SetActive(true);
            _freeGift.CountText.text = string.Concat("x", amount);
            _freeGift.InitDragDrop(true);

            _videoGift.gameObject.SetActive(true);
            // The video gift shows double the free amount, so an amount of 3 reads "x3" and "x6".
            _videoGift.CountText.text = string.Concat("x", amount * 2);
            _videoGift.InitDragDrop(true);
            
            _makeGiftsPanel.SetActive(false);
            _takeGiftsPanel.SetActive(true);
            
            _dublonsCount.text = $"x{_dublonsBinder.count}";
        }

        public void Deactivate(int index, bool now = false)
        {
            // The click handler is cleared first, so the button can't fire while a scheduled
            // deactivation is pending.
            _videoButtons[index].Clicked = null;
            if(now)
                DeactivateNow(index);
            else
                ScheduleDeactivation(index);
        }

        public bool IsVideoButtonEnable(int index)
        {
            // activeInHierarchy is false when any parent is inactive, even if the button's own
            // active flag is set.
            return _videoButtons[index].gameObject.activeInHierarchy;
        }

        /// <summary>
        /// The container the panel makes its cells with (hides the base's storage view type).
        /// </summary>
        protected new DiContainer Container { get; set; }

        /// <summary>
        /// The panel's fade, the tree, the toys' mark, its title and text.
        /// </summary>
        public CanvasGroup canvas;
        public Survival.Windows.Panels.ChristmasTreeView treeView;
        public Image getToys;
        public Text title, text;
    }
}
