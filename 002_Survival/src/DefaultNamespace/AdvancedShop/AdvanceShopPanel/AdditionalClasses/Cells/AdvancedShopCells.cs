/*
 * Builds the shop's cell views and groups them by rubric uid, then shows, hides, scrolls to and
 * clears them. SetCells turns each rubric's values into views through CreateCell. Cells whose type
 * has a container prefab are built inside the current container, so a container must already exist
 * from an earlier ShowRubric before SetCells runs for those types. ShowRubric reads the first cell
 * of its rubric, so SetCells for that rubric must come first. ShowRubric rebuilds the container
 * only when the rubric's type or slot differs, then sets the marker and header and shows the
 * cells.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalClasses.Cells.ContainersForCells;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data;
using DefaultNamespace.Construct.BeautifulBuild;
using Survival.Controllers;
using UnityEngine;
using Zenject;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalClasses.Cells
{
    public class AdvancedShopCells : MonoBehaviour
    {
        /// <summary>
        /// Containers are parented to this scroll rect, and standalone cells to its parent; each
        /// new container becomes its ObjContainer.
        /// </summary>
        [SerializeField] private ScrollToObject2 _scrollRect;

        [Inject] private AdvancedShopCellPrefabs _dataPrefabs;
        [Inject] private Acme.Localization.Controllers.LocalizationManager _localization;
        [Inject] private DiContainer _di;
        
        /// <summary>
        /// Maps a rubric uid to its views in creation order; GetCell uses the position of a key as
        /// Keys enumerates them.
        /// </summary>
        private readonly Dictionary<string, List<AbstractAdvancedShopCell>> _cells = new Dictionary<string, List<AbstractAdvancedShopCell>>();
        /// <summary>
        /// Replaced in CreateRubric; it stays null until the first ShowRubric.
        /// </summary>
        private ContainerForShopCells _currentContainer;
        
        private Action<string> _onRubricScroll;

        /// <summary>
        /// Throws KeyNotFoundException if SetCells was never called for this rubric; an empty list
        /// makes the header step throw on First().
        /// </summary>
        public void ShowRubric(AdvancedShopRubricValue rubric)
        {
            RefreshRubric(rubric);

            _cells[rubric.Uid].ForEach(v => v.Show());
        }
        /// <summary>
        /// Assigns, not adds, each OnClick, so a second call replaces the first handler. Only cells
        /// that exist at the time of the call are wired.
        /// </summary>
        public void ListenCells(Action<string> onClick)
        {
            _cells.Values
                .SelectMany(v => v).ToList()
                .ForEach(v => v.OnClick = () => onClick(v.IapAndItemUid));
        }

        private void RefreshRubric(AdvancedShopRubricValue rubric)
        {
            // A rubric with the same type and slot reuses the existing container and its cells;
            // any difference destroys and rebuilds it.
            if (_currentContainer == null || _currentContainer.Type != rubric.Type || _currentContainer.Slot != rubric.Slot)
            {
                CreateRubric(rubric);
            }
            
            SetRubricMarker(rubric);
            CreateRubricNameAboveCells(rubric);
        }
        private void CreateRubric(AdvancedShopRubricValue rubric)
        {
            // Removes the old container at once, before the new one is instantiated under the same
            // scroll rect.
            DestroyImmediate(_currentContainer?.gameObject);
            
            var prefab = _dataPrefabs.GetContainer(rubric.Type, rubric.Slot);
            // Made with plain Instantiate rather than through the container, so the injection
            // below is needed for its [Inject] members.
            var shopCell = AbstractAdvancedShopNormalCell.Instantiate(prefab, _scrollRect.transform);
            _currentContainer = shopCell.GetComponent<ContainerForShopCells>();
            _di.Inject(_currentContainer);
            _scrollRect.ObjContainer = shopCell.GetComponent<RectTransform>();
        }
        private void SetRubricMarker(AdvancedShopRubricValue rubric)
        {
            // The first pooled object of the container's Select acts as the marker; its slots are
            // set to one item built from the rubric uid.
            var currentMarker = _currentContainer.Select.Pool.Pool.First();

            currentMarker.GetComponent<AbstractAdvancedShopCell>().SetSlots(
                new List<ItemForAdd>() { new ItemForAdd(rubric.Uid) });
        }

        private void CreateRubricNameAboveCells(AdvancedShopRubricValue rubric)
        {
            var firstCellRect = _cells[rubric.Uid].First().GetComponent<RectTransform>();
            // The header sits above the first cell's centre by 0.8 of half its height: with y 500
            // and height 200, 500 + 100 * 0.8 = 580.
            var cellYWithOffset = firstCellRect.position.y + firstCellRect.sizeDelta.y / 2 * 0.8f;
            var firstCellAbove = new Vector2(firstCellRect.position.x, cellYWithOffset);
            var header = rubric.Name;
            _currentContainer.Select.CreateCenterCell(firstCellAbove, rubric.Uid, header);
        }
        /// <summary>
        /// Cells whose type has a container prefab are built inside the current container and may
        /// get a ribbon; the rest are standalone under the scroll rect's parent, made through the
        /// container as the scene's objects are injected, and get their language set here.
        /// </summary>
        private AbstractAdvancedShopCell CreateCell(AdvancedShopCellValue cell)
        {
            if (CellWithContainer(cell))
            {
                var view = _currentContainer.Select.CreateCell(cell.Uid);
                RefreshCell(view, cell);
                // Only cells built in a container can get a ribbon; standalone cells never do.
                CreateRibbon(cell, view);
                return view;
            }
            else
            {
                var view = _di.InstantiatePrefabForComponent<AbstractAdvancedShopCell>(_dataPrefabs.StandaloneCell(cell.Type), _scrollRect.transform.parent);
                _localization.SetLanguage(view.gameObject);
                RefreshCell(view, cell);
                return view;
            }
        }

        /// <summary>
        /// Matches on type alone; the slot of the container entry is not checked.
        /// </summary>
        private bool CellWithContainer(AdvancedShopCellValue cell) => _dataPrefabs.Containers.Any(x => x.Type == cell.Type);

        private void RefreshCell(AbstractAdvancedShopCell cellView, AdvancedShopCellValue cell)
        {
            // Each call adds another handler returning this value's Value, captured by the lambda.
            cellView.AdditionalButtonClickReturnsArgument += () => cell.Value;

            // Layouts are generated before the position and size are applied from the value.
            cellView.GenerateLayoutsEverywhere();
            cellView.Rt.anchoredPosition = cell.Position;
            cellView.Rt.sizeDelta = cell.Size;

            RefreshCellByType(cellView, cell);
        }
        private void RefreshCellByType(AbstractAdvancedShopCell cellView, AdvancedShopCellValue cell)
        {
            // Every type gets IapUid. HorizontalVideo, HorizontalThread and any unlisted type,
            // such as Funded, get nothing further here.
            cellView.IapUid = cell.Uid;

            switch (cell.Type)
            {
                case AdvancedShopCellType.Big: RefreshNormalCell(cellView.As<AbstractAdvancedShopNormalCell>(), cell); return;
                case AdvancedShopCellType.HalfScreen: RefreshWithTextsCell(cellView.As<AbstractAdvancedShopWithText>(), cell); return;
                case AdvancedShopCellType.SmallCoins: RefreshCoinsCell(cellView.As<AbstractAdvancedShopCoinsCell>(), cell); return;
                case AdvancedShopCellType.HorizontalVideo: return;
                case AdvancedShopCellType.HorizontalThread: return;
            }
        }
        private void RefreshNormalCell(AbstractAdvancedShopNormalCell cellView, AdvancedShopCellValue cell)
        {
            cellView.SetSlots(cell.Items);
            cellView.Open.SetActive(cell.Opened);
            cellView.IconOpen.color = cell.OpenIconColor;
            cellView.SetPrice(cell.Price, cell.OldPrice, cell.PercentOfDiscount);
        }
        private void RefreshWithTextsCell(AbstractAdvancedShopWithText cellView, AdvancedShopCellValue cell)
        {
            cellView.SetSlots(cell.Items);
            cellView.SetPrice(cell.Price, cell.OldPrice, cell.PercentOfDiscount);
            cellView.SetDescription(cell.Description, cell.Header);
            cellView.SetHeader(cell.Header, cell.LodeType);
        }
        private void RefreshCoinsCell(AbstractAdvancedShopCoinsCell cellView, AdvancedShopCellValue cell)
        {
            cellView.SetSlots(cell.Items);
            cellView.SetPrice(cell.Price, cell.OldPrice, cell.PercentOfDiscount);
            cellView.SetTopText(cell.Description);
        }

        public void Scroll(string rubricUid)
        {
            _scrollRect.ScrollToChild(GetCell(rubricUid));
        }
        /// <summary>
        /// The index is shifted by one: with keys a, b, c, Scroll("b") targets child 2, and an
        /// unknown uid gives -1 + 1 = 0.
        /// </summary>
        private int GetCell(string rubricUid) => _cells.Keys.ToList().IndexOf(rubricUid) + 1;

        public void ListenScrollToRubric(Action<string> onRubric) => _onRubricScroll += onRubric;

        /// <summary>
        /// Compares each view's GameObject name, not its uid, with the given string.
        /// </summary>
        public void HideAll(string expect)
        {
            foreach (var cells in _cells.Values)
            {
                cells.ForEach(v =>
                {
                    if (v.name != expect)
                        v.Hide();
                });
            }   
        }
        private void CreateRibbon(AdvancedShopCellValue cell, AbstractAdvancedShopCell view)
        {
            if (cell.View != AdvancedShopCellValue.ViewTag.None)
            {
                var ribbon = _dataPrefabs.Ribbon(cell.View, view.transform);       
                
                // A ribbon that needs rotation is mirrored on x by a scale of -1.
                if (ribbon.GetComponent<ShopRibbon>().NeedRotation) 
                    ribbon.transform.localScale = new Vector3(-1, 1, 1);
            }
        }

        /// <summary>
        /// Makes the cells of one rubric's values, in order, under that rubric.
        /// </summary>
        public void SetCells(string rubricUid, List<AdvancedShopCellValue> cells)
        {
            // A null list stores an empty entry, so later lookups for this uid still find a key.
            _cells[rubricUid] = (cells ?? new List<AdvancedShopCellValue>()).Select(CreateCell).ToList();
        }

        public void Clear()
        {
            // Destroy is deferred to the end of the frame, but the dictionary is emptied at once;
            // the current container is left in place.
            foreach (var cell in _cells.Values.SelectMany(v => v))
                Destroy(cell.gameObject);
            _cells.Clear();
        }

        /// <summary>
        /// The cells made, by rubric.
        /// </summary>
        public IEnumerable<AbstractAdvancedShopCell> All => _cells.Values.SelectMany(v => v);
    }
}
