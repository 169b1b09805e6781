using Things.Models;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Widgets.UI.Button
{
    /// <summary>
    /// A result slot of an upgradable station's panel.
    /// </summary>
    public class UIUpgradableResultSlot : MonoBehaviour, UnityEngine.EventSystems.IPointerDownHandler, UnityEngine.EventSystems.IPointerUpHandler
    {
        [SerializeField] private Image _icon;
        [SerializeField] private Text _count;
        [Zenject.Inject] private Survival.Views.HintStatus.HintStatusManager _hints;
        private string _thing;

        /// <summary>
        /// Shows the item's icon (from CraftedItems) and the quantity.
        /// </summary>
        public void Set(string icon, int quantity)
        {
            Set(icon);
            _count.text = quantity.ToString();
        }

        /// <summary>
        /// Shows the thing's icon and how many there are against how many are needed ("have/need").
        /// </summary>
        public void Show(string thing, int need, int have)
        {
            Init(thing, have);
            _count.text = $"{have}/{need}";
        }

        /// <summary>
        /// Shows the thing's icon and the amount.
        /// </summary>
        public void Init(string thing, int amount)
        {
            _thing = thing;
            Set(Items.Instance.GetOrNull(thing)?.Icon, amount);
        }

        /// <summary>
        /// Empties the slot.
        /// </summary>
        public void Clean()
        {
            _icon.sprite = null;
            _count.text = "";
        }

        /// <summary>
        /// Shows the item's icon alone, without a quantity.
        /// </summary>
        public void Set(string icon)
        {
            _icon.sprite = Resources.Load<Sprite>($"CraftedItems/{icon}");
        }

        /// <summary>
        /// Shows or hides the item in the slot.
        /// </summary>
        public void EnableResult(bool isEnable)
        {
            _icon.gameObject.SetActive(isEnable);
        }

        /// <summary>
        /// Shows the item's icon and its amount.
        /// </summary>
        public void Set(Item item)
        {
            _thing = item.Uid;
            Set(item.Icon, item.Amount);
        }

        /// <summary>
        /// Shows the hint of the slot's thing beside the slot.
        /// </summary>
        public void ShowHint() =>
            _hints.ShowStatus(transform.position, _thing, Survival.Views.HintStatus.Types.HintDirection.Right);

        /// <summary>
        /// Shows the quantity alone.
        /// </summary>
        public void SetCount(int quantity)
        {
            _count.text = quantity.ToString();
        }

        /// <summary>
        /// The icon and quantity, with a text beside them (none shown here).
        /// </summary>
        public void Set(string icon, int quantity, string text) => Set(icon, quantity);

        /// <summary>
        /// The slot's background; the ingredient's thing and amount shown in it, or hidden.
        /// </summary>
        public Image _background;

        public void SetSlot(Item item, Ingredient ingredient, bool show)
        {
            Init(item?.Uid ?? ingredient.Thing, ingredient.Amount);
            EnableResult(show);
        }

        public void SetSlot(Ingredient ingredient, bool show, bool extra) => SetSlot(ingredient.Item, ingredient, show);

        /// <summary>
        /// What runs as the slot is pressed and as the press ends; its description; the item it shows;
        /// whether the player holds what it needs (its count turns red when not).
        /// </summary>
        public System.Action OnBeginAction, OnStopAction;
        public void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData) => OnBeginAction?.Invoke();
        public void OnPointerUp(UnityEngine.EventSystems.PointerEventData eventData) => OnStopAction?.Invoke();
        [SerializeField] private InteractableDescription.Views.Helpers.DescriptionService _description;
        public InteractableDescription.Views.Helpers.DescriptionService Description => _description;
        public Item Model => Items.Instance.GetOrNull(_thing);
        public void Require(bool met) => _count.color = met ? Color.white : Color.red;
        public void Set(Item item, int quantity) => Init(item.Uid, quantity);
    }
}
