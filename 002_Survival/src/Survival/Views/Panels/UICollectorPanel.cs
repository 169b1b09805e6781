using System;
using Acme.Gui.Abstractions;
using InteractableInterface.Controllers;
using Zenject;
using Survival.Models;
using Survival.Widgets;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.Panels
{
    public class UICollectorPanel : UIStationAbstractPanel
    {
        [SerializeField] UISimpleButton[] _videos;
        [SerializeField] GameObject[] _noInternetMedium;
        [SerializeField] GameObject[] _noVideo;
        private readonly bool[] _available = new bool[6];
        public bool[] Available => _available;

        public override void ContainerRegister() => Container = container;

        public void Listen(Action onCollect, Action onVideo, Action<int> onOpenCell, UIDragItem dragItem)
        {
            for (int i = 0; i < 6; i++)
            {
                var index = i;
                _cellBeh[index].Init(_storage.Cells[index], UiCellColor.List.Regular);
            }
            _close.Clicked = () =>
            {
                onClose?.Invoke();
                onClose = null;
                onCollect?.Invoke();
            };
            var interactMark = interactableManager.GetInteractable(InteractableInterface.Controllers.InteractableType.MarkSimple);
            for (int i = 0; i < 6; i++)
            {
                var index = i;
                bool haveGift = _giftsBinder.haveGifts[index];
                
                if (_fullCount > index)
                {
                    if (!haveGift)
                    {
                        _videos[index].transform.localScale = new Vector3(0.6538023f, 0.7532399f, 1f);
                        
                        var interactor =interactMark.StartInteract(_videos[index].GetComponent<RectTransform>());
#if UNITY_EDITOR
                        interactor.Target.name = interactMark.name;
                        interactor.Target.parent.name = _videos[index].name;
#endif
                        _videos[index].Clicked = () => onOpenCell(index);
                    }
                    else
                    {
                        _videos[index].gameObject.SetActive(false);
                        _cellBeh[index].InitDragDrop(false);
                    }
                }
                else
                {
                    interactMark.ForceStopInteract();
                    _videos[index].gameObject.SetActive(false);
                    _cellBeh[index].IconImage.gameObject.SetActive(false);
                }
            }
        }

        private void OnEnable()
        {
        }

        public override void Unlisten()
        {
            Predicate = null;
            onCollect = null;
            onOpenCell = null;
            dragItem = null;
            _close.Clicked = null;
        }

        public void ShowButtonsOpenCells(bool show, bool noInternet)
        {
            for (var i = 0; i < _fullCount; i++)
            {
                var index = i;
                var video = _videos[i];
                if (_available[i])
                {
                    if (noInternet)
                    {
                        video.ClickSound = UISoundType.Regular;
                        video.SoundBehaviour = SoundTouchBehaviour.Disable;
                        video.transform.localScale = new Vector3(0.6538023f, 0.7532399f, 1f);
                        video.Clicked = () => onOpenCell(index);
                    }
                    else if (IAPDataController.IsNoAdsAvailable())
                    {
                        video.ClickSound = UISoundType.NonPrice;
                        video.SoundBehaviour = SoundTouchBehaviour.Success;
                        video.Clicked = () => onOpenCell(index);
                        video.transform.localScale = new Vector3(0.6538023f, 0.7532399f, 1f);
                    }
                    else if (!AdManager.IsReady())
                    {
                        video.transform.localScale = new Vector3(0.58661f, 0.6825958f, 1f);
                    }

                    video.gameObject.SetActive(true);
                    foreach (var medium in _noInternetMedium)
                        medium.gameObject.SetActive(noInternet);
                }
                else
                {
                    foreach (var noVideo in _noVideo)
                        noVideo.gameObject.SetActive(!show);
                    foreach (var medium in _noInternetMedium)
                        medium.gameObject.SetActive(false);
                    _cellBeh[i].InitDragDrop(true);
                    video.gameObject.SetActive(false);
                }

                interactableManager.GetInteractable(InteractableType.MarkSimple).Focus(show);
                interactableManager.GetInteractable(InteractableType.Tap).Focus(show);
            }
        }

        public override void OpenCraftWindow(StationRecipe reciept)
        {
            base.OpenCraftWindow(reciept);
            for (var i = 0; i < _fullCount; i++)
            {
                var index = i;
                for (var j = 0; j < _noVideo.Length; j++)
                {
                    _noVideo[j].SetActive(false);
                }

                _cellBeh[i].InitDragDrop(true);
                if (AdManager.IsReady())
                {
                    _videos[i].ClickSound = UISoundType.NonPrice;
                    _videos[i].SoundBehaviour = SoundTouchBehaviour.Success;
                    _videos[i].Animation = true;
                    _videos[i].Clicked = () => onOpenCell(index);
                }
                else
                {
                    _cellBeh[i].IconImage.gameObject.SetActive(false);
                    _videos[i].ClickSound = UISoundType.Regular;
                    _videos[i].SoundBehaviour = SoundTouchBehaviour.Disable;
                    _videos[i].Animation = false;
                }
            }

            interactableManager.GetInteractable(InteractableType.MarkSimple).Focus(true);
            interactableManager.GetInteractable(InteractableType.Tap).Focus(true);

            onClose = null;
        }

        public void Deactivate(int index, bool now = false)
        {
            _videos[index].Clicked = null;
            if (now)
                DeactivateNow(index);
            else
                ScheduleDeactivation(index);
        }

        /// <summary>
        /// The container the panel makes its cells with (hides the base's storage view type).
        /// </summary>
        protected new DiContainer Container { get; set; }

        /// <summary>
        /// The collector's screen as its manager drives it: the collect and double buttons, the cells it shows
        /// the output in, the extra cell's video, the collect sequence's states and the screen's backgrounds
        /// (a cell's click and background are not kept).
        /// </summary>
        public class ClickSignal : Survival.Signals.Signal { }
        public readonly ClickSignal OnCollect = new ClickSignal(), OnDouble = new ClickSignal();
        [SerializeField] UISimpleButton _collect, _double;
        [SerializeField] DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs.UISimpleCell[] _cells = new DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs.UISimpleCell[0];
        [SerializeField] GameObject _rotating, _doubleOffer, _tapText, _chest, _advertiseFilled, _loot, _emptyBg, _halfFullBg, _closeBg;
        [SerializeField] GameObject[] _layouts = new GameObject[0];
        public DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs.UISimpleCell[] Cells => _cells;

        protected override void Awake()
        {
            base.Awake();
            _collect.Clicked = OnCollect.Invoke;
            _double.Clicked = OnDouble.Invoke;
        }

        public void SetCellOnClick(int index, Action<int, Containers.IStorage> onClick) { }
        public void ShowCell(int index, bool show) { if (index < _videos.Length) _videos[index].gameObject.SetActive(show); }
        public void ShowRotating() => _rotating.SetActive(true);
        public void ShowDouble() => _doubleOffer.SetActive(true);
        public void ShowTapText() => _tapText.SetActive(true);
        public void ShowChest() => _chest.SetActive(true);
        public void AdvertiseFilled() => _advertiseFilled.SetActive(true);
        public void ShowLoot() => _loot.SetActive(true);
        public void EmpyBg() => _emptyBg.SetActive(true);
        public void HalfFullBG() => _halfFullBg.SetActive(true);
        public void CloseBg() => _closeBg.SetActive(true);
        public void CellBg(int index, int background) { }
        public void Show(int layout) { for (var i = 0; i < _layouts.Length; i++) _layouts[i].SetActive(i == layout); }
    }
}
