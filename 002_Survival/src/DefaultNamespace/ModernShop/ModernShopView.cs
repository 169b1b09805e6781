/*
 * A shop panel that builds and tears down its own UI pieces: rubric buttons kept by name, line
 * rows, cells placed on those rows, banners at the top of the scroll content and per-rubric parent
 * objects. Callers create rubric buttons and lines first, then put cells on lines by index and
 * call Listen to wire clicks, because Listen reaches only the buttons that already exist. Each
 * kind of piece has its own collection and a Destroy method that removes its objects and clears
 * that collection. Many activate, click and layout members have empty bodies, and the nested buy
 * cell mostly holds data.
 */
using Acme.Gui.Abstractions;
using Acme.Localization;
using Acme.Localization.Controllers;
using DefaultNamespace.ModernShop.Banners;
using DefaultNamespace.ModernShop.Mail;
using Survival.Controllers;
using System;
using System.Collections.Generic;
using System.Linq;
using Survival.Widgets.UI.Button;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace DefaultNamespace.ModernShop
{
    public class ModernShopView : AbstractPanel
    {
        [Header("References")]
        [SerializeField] private Transform _placeForRubricButtons;
        [SerializeField] private RubricButton _prefabRubricButton;
        [SerializeField] private UISimpleButton _premiumButton;

        [Header("Lines")]
        [SerializeField] private Transform _placeForLines;
        [SerializeField] private GameObject _prefabLine;

        [SerializeField] private ModernShopBanner[] _modernShopBanner;
        
        [Header("Mail Cell")]
        [SerializeField] private MailCell _emptyMailCell;
        [SerializeField] private MailCell _mailCell;
        [SerializeField] private ScrollRect _scrollRect;


        /// <summary>
        /// Keyed by rubric name, which is also set as each button's GameObject name; SelectRubric
        /// matches on that object name.
        /// </summary>
        private readonly Dictionary<string, RubricButton> _rubricButtons = new Dictionary<string, RubricButton>();
        private readonly List<GameObject> _lines = new List<GameObject>();
        /// <summary>
        /// Cells in creation order; DestroyCell, SetMailCellInventoryFull and DeactivateLast index
        /// it from the end, and the mail button getters index it from the start.
        /// </summary>
        private readonly List<ModernShopBaseCellView> _cells = new List<ModernShopBaseCellView>();
        private readonly List<ModernShopBanner> _banners = new List<ModernShopBanner>();

        [Inject] private DiContainer _di;
        [Inject] private LocalizationManager _localization;
        [Inject] private PlayerManager _player;

        public ScrollRect ScrollRect => _scrollRect;

        public void CreateRubricButton(string name, string txt, string icon)
        {
            // Runs before the new button is added, so it highlights an existing button of that
            // name, if any, and clears the rest.
            SelectRubric(name);
            // Resolved through the DI container rather than instantiated here; passing false to
            // SetParent keeps its local layout under the button holder.
            RubricButton button = _di.Resolve<RubricButton>();
            button.gameObject.transform.SetParent(_placeForRubricButtons.transform, false);
            button.Set(icon, _localization.Get(txt));
            button.name = name;
            // Dictionary.Add throws on a repeated name, so each rubric can be created only once
            // until DestroyRubricButtons clears them.
            _rubricButtons.Add(name, button);
        }
        
        public void SetRubricLines(string name, bool lineUp, bool lineBottom){
            // Unknown names are ignored here and in the other rubric setters below.
            if (_rubricButtons.ContainsKey(name)){
                _rubricButtons[name].SetLines(lineUp, lineBottom);
            }
        }
        
        public void SetRubricSoon(string name, string soonText){
            if (_rubricButtons.ContainsKey(name)){
                _rubricButtons[name].SetSoon(soonText);
            }
        }
        public void SetRedMarkOnRubric(string name, bool isRedMark){
            if (_rubricButtons.ContainsKey(name)){
                _rubricButtons[name].SetRedMark(isRedMark);
            }
        }
        
        public void SetRubricRibbon(string name, TypeRibbon type){
            if (_rubricButtons.ContainsKey(name)){
                _rubricButtons[name].SetRibbon(type);
            }
        }

        public void SetMailCounter(string name, int countMessages){
            if (_rubricButtons.ContainsKey(name)){
                _rubricButtons[name].SetMailCounter(countMessages);
            }
        }

        public void CreateLines(int amount){
            for (int i = 0; i < amount; i++){
                // Created through the DI container so the line prefab gets its injections;
                // Create<T> later uses these positions as line indexes.
                var line = _di.InstantiatePrefab(_prefabLine, _placeForLines);
                _lines.Add(line);
            }
        }

        public void CreateBanners(List<ModernShopBannerType> banners, Action<ModernShopBannerType> onClick){
            DestroyBanners();
            // Walks the list backwards and moves each banner to the top, so [A, B, C] ends as A,
            // B, C ahead of the other scroll content.
            for (int i = banners.Count; i > 0; i--){
                // First throws when no serialized banner prefab has the requested type.
                var br = Instantiate(_modernShopBanner.First(x => x.Type == banners[i-1]),
                    _scrollRect.content);
                // Copied into a local because the for variable is shared by all iterations, so a
                // click would otherwise see its final value.
                var bannerType = banners[i-1];
                br.Listen(_ => onClick?.Invoke(bannerType));
                br.transform.SetAsFirstSibling();
                _banners.Add(br);
            }
            if(banners.Count <= 0) DestroyBanners();
        }

        private void DestroyBanners(){
            foreach (var cell in _banners){
                Destroy(cell.gameObject);
            }
            _banners.Clear();
        }
        
        public void RecieveLines(GameObject[] lines){
            // Replaces the tracked list without destroying the objects tracked before.
            _lines.Clear();
            _lines.AddRange(lines);
        }
        
        public void DestroyLines(){
            foreach (var line in _lines){
                Destroy(line.gameObject);
            }
            _lines.Clear();
        }

        public void Listen(Action<string> onRubric, Action onPremium){
            foreach (var rubric in _rubricButtons){
                // Each click reports the rubric name and then highlights that button; foreach
                // gives each closure its own rubric.
                rubric.Value.OnButton = () =>{
                    onRubric?.Invoke(rubric.Key);
                    SelectRubric(rubric.Key);
                };
            }
            _premiumButton.OnButton = () => onPremium?.Invoke();
        }
        
        public override void Unlisten(){
            foreach (var r in _rubricButtons){
                // Empty actions, so later clicks do nothing.
                r.Value.OnButton = () => { };
            }
            _premiumButton.OnButton = () => { };
        }
        
        public void DestroyRubricButtons(){
            foreach (var button in _rubricButtons){
                Destroy(button.Value.gameObject);
            }
            _rubricButtons.Clear();
        }
        
        public void SelectRubric(string name){
            foreach (var prefab in _rubricButtons){
                // Compares the GameObject name, so a name with no button leaves every button
                // unselected.
                if (prefab.Value.name == name) 
                    prefab.Value.Select(true);
                else
                    prefab.Value.Select(false);
            }
        }

        public void DestroyCells(){
            foreach (var cell in _cells){
                Destroy(cell.gameObject);
            }
            _cells.Clear();
        }
        public void DestroyCell(int index){
            // The index counts from the end: with five cells, 1 removes the last and 2 the fourth.
            // Both lines address the same element, and 0 is out of range.
            Destroy(_cells[^index].gameObject);
            _cells.RemoveAt(_cells.Count - index);
        }

        public T Create<T>(int line) where T : ModernShopBaseCellView {
            // Loads the prefab from Resources by the cell type's class name and parents it to the
            // row at that index, which must already exist.
            var cell = _di.InstantiatePrefabResourceForComponent<T>(typeof(T).Name, _lines[line].transform);
            _cells.Add(cell);
            return cell;
        }

        public void CreateMailCell(Item item, int quantity, string name, Action<int> onClick, int index, bool isActive){
            MailCell cell = Create<MailCell>(index);
            cell.Set(item, quantity, onClick, name, isActive);
        }
        
        public void CreateEmptyMailCell(string text){
            // Always goes on row 1, so at least two rows must exist.
            MailCell cell = Create<MailCell>(1);
            cell.SetEmptyMail(text);
        }


        public void SetMailCellInventoryFull(int index){
            // Counts from the end like DestroyCell; cells of other types are left alone.
            if (_cells[^index] is MailCell){
                (_cells[^index] as MailCell).SetInventoryFull();
            }
        }
        
        public void DeactivateLast(){
            // Only hides the last cell; it stays in the list and is destroyed with the rest.
            _cells[^1].gameObject.SetActive(false);
        }

        [Serializable] private class TypeAndCell
        {
            public TypeModernShopCell Type;
            public ModernShopBaseCellView Cell;
        }
        public class Thing
        {
            public Item Item;
            public int Quantity;

            public Thing()
            {
            }

            /// <summary>
            /// A thing of the items database by its uid, so many of it.
            /// </summary>
            public Thing(string item, int quantity)
            {
                Item = Things.Models.ThingsFactory.CreateItem(item);
                Quantity = quantity;
            }
        }

        [Header("Modern shop parts")]
        [SerializeField] private CanvasGroup _canvasGroup;
        [SerializeField] private Text _mailCounter;
        [SerializeField] private Text _offerCount;
        [SerializeField] private float _spase;

        private readonly Dictionary<string, Transform> _typeParents = new Dictionary<string, Transform>();
        private readonly List<BuyCell> _buyCells = new List<BuyCell>();
        /// <summary>
        /// Starts on the ModernShop rubric until OnTypeClick replaces it.
        /// </summary>
        private Header _header = new Header { Name = Rubric.ModernShop };

        /// <summary>
        /// The view's transform; the cells laid out and the gap between them.
        /// </summary>
        public Transform Transform => transform;

        public List<ModernShopBaseCellView> Cells => _cells;

        public float Spase => _spase;

        /// <summary>
        /// The parts the shop switches: its cells (small and big), the free content, the offers and their
        /// count, the mail, the grid of purchases and the rubrics' grids (nothing here shows them).
        /// </summary>
        public void ActivateCell() { }
        public void DeactivateCell() { }
        public void DeactivateBigCell() { }
        public void ActivateFreeContet() { }
        public void DeactivateFreeContet() { }
        public void ActivateOfferCount() { }
        public void DeactivateOfferCount() { }
        public void ActivateGridBuy() { }
        public void DeactivateGridBuy() { }
        public void DisableGidTypes() { }
        public void OnClickFreeContent(bool active) { }
        public void OnClickOfferContent(bool active) { }
        public void OnClickShopBuy(bool active) { }
        public void OnMailClick(bool active = true) { }
        public void OnClickMail(bool active) { }

        public void SetOfferCount(int count) => _offerCount.text = count.ToString();

        public void SetMailCounter(int count) => _mailCounter.text = count.ToString();

        public void SetActiveCanvasGroup(bool active)
        {
            // Only raycast blocking changes, so with false the panel stays visible but no longer
            // takes clicks.
            _canvasGroup.blocksRaycasts = active;
        }

        /// <summary>
        /// The grid lays its cells out at the widths their rubrics set (a layout's work: nothing is laid out here).
        /// </summary>
        public void SetWidthCellGrid()
        {
        }

        /// <summary>
        /// The rubric shown (its name's key), set as its type is clicked.
        /// </summary>
        public Header GetHeader() => _header;

        public void OnTypeClick(string uid)
        {
            // A new object each time, so a Header taken earlier from GetHeader keeps the old name.
            _header = new Header { Name = uid };
            SelectRubric(uid);
        }

        /// <summary>
        /// A rubric's place for its cells, made as the rubric is added.
        /// </summary>
        public void AddTypeShop(string uid)
        {
            // An empty object named by the uid under the line holder; a repeated uid gets a new
            // object, and the map then points at it.
            var parent = new GameObject(uid).transform;
            parent.SetParent(_placeForLines, false);
            _typeParents[uid] = parent;
        }

        /// <summary>
        /// Null for a uid that was never added or was removed by DestroyRubrics.
        /// </summary>
        public Transform GetParentCell(string uid) => _typeParents.TryGetValue(uid, out var parent) ? parent : null;

        public void DestroyRubrics()
        {
            foreach (var parent in _typeParents.Values)
                Destroy(parent.gameObject);
            _typeParents.Clear();
        }

        public void DeactivateOfferCells() { }

        /// <summary>
        /// The buttons of the mail at the index (read, take, delete): the mail cell's.
        /// </summary>
        public Button GetBtnLootOrRead(int index) => MailButton(index);

        public Button GetBtnATake(int index) => MailButton(index);

        public Button GetBtnDelete(int index) => MailButton(index);

        /// <summary>
        /// Unlike the end-counted helpers, this index counts from the start. Past the end it
        /// returns null, and all three getters yield the same first active Button on the cell or
        /// its children.
        /// </summary>
        private Button MailButton(int index) => index < _cells.Count ? _cells[index].GetComponentInChildren<Button>() : null;

        /// <summary>
        /// The purchase cell at the index, made when there is none yet.
        /// </summary>
        public BuyCell GetCellBuyByIndex(int index)
        {
            // Grows the list with fresh cells up to the index: from empty, index 2 adds three and
            // returns the third.
            while (_buyCells.Count <= index)
                _buyCells.Add(new BuyCell());
            return _buyCells[index];
        }

        public class Header
        {
            public string Name;
        }

        /// <summary>
        /// A cell of the purchases' grid: its goods, texts, price, things and background (nothing here shows
        /// them but its price).
        /// </summary>
        public class BuyCell
        {
            public string Uid;
            /// <summary>
            /// Every buy cell makes a new scene object with a Text component when constructed, so
            /// GetCellBuyByIndex adds one per new cell.
            /// </summary>
            public Text CostTxt = new GameObject("Cost").AddComponent<Text>();
            public CellBackground Background = new CellBackground();

            public void Activate() { }
            public void SetHeader(string text) { }
            public void SetMainText(string text) { }
            public void SetItems(IEnumerable<string> items) { }
            public void SetQuantity(ItemForAdd gems) { }
            public void SetActiveImage(bool active) { }
            public void OnBtnClicked(Action<string> onClick) { }
        }

        public class CellBackground
        {
            public void SetImprovement(string improvement) { }
        }
    }
}
