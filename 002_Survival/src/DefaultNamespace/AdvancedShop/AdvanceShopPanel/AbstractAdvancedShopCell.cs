using DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalClasses;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data;
using Survival.Helpers;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel
{
	/// <summary>
	/// Base shop cell holding price, icon, stop timer, rubric label and ribbon anchor.
	/// </summary>
	public class AbstractAdvancedShopCell : AdvancedShopCellButton
	{
		public AdvancedShopCellType Type;
		[SerializeField] private AdvancedShopPriceWithDiscount _priceText;
		[SerializeField] private StopTimerComponent _stopTimer;
		[SerializeField] private AdvancedShopRubricNameAboveCells _rubricName;
		[SerializeField] private Image _icon;
		public Transform RibbonPlace;

		public void SetIcon(Sprite icon)
		{
			_icon.SetSprite(icon);
		}

		public virtual void SetPrice(string price, string oldPrice = null, int discount = 0) =>
			_priceText.Set(price, oldPrice, discount);

		/// <summary>
		/// An empty or null name hides the rubric label; the text is set only when the label is
		/// visible.
		/// </summary>
		public void SetRubricNameAboveCell(string rubricName)
		{
			_rubricName.gameObject.SetActive(!string.IsNullOrEmpty(rubricName));
			if (string.IsNullOrEmpty(rubricName)) return;
			_rubricName.Set(rubricName);
		}

		/// <summary>
		/// The stop timer component follows the cell uid given here.
		/// </summary>
		public void SetStopTimer(string uid) => _stopTimer.SetUid(uid);

		/// <summary>
		/// The price block's object (a cell that sells no price hides it).
		/// </summary>
		protected AdvancedShopPriceWithDiscount Parend => _priceText;

		/// <summary>
		/// A cell with item slots shows the items; the plain cell has none.
		/// </summary>
		public virtual void SetSlots(System.Collections.Generic.List<global::Survival.Controllers.ItemForAdd> items)
		{
		}

		/// <summary>
		/// The product the cell sells; a click reports it with the item (IapAndItemUid).
		/// </summary>
		public string IapUid
		{
			get => Uid;
			set => Uid = value;
		}

		public string IapAndItemUid => Uid;

		/// <summary>
		/// What the cell's click does (one action, replaced by the next).
		/// </summary>
		public System.Action OnClick
		{
			set => Listen(_ => value?.Invoke());
		}

		/// <summary>
		/// Asked for the argument the cell's additional button hands on.
		/// </summary>
		public event System.Func<string> AdditionalButtonClickReturnsArgument;

		public string AdditionalArgument => AdditionalButtonClickReturnsArgument?.Invoke();

		public RectTransform Rt => transform as RectTransform ?? gameObject.AddComponent<RectTransform>();

		public void GenerateLayoutsEverywhere()
		{
			foreach (var rect in GetComponentsInChildren<RectTransform>())
				LayoutRebuilder.ForceRebuildLayoutImmediate(rect);
		}

		public T As<T>() where T : AbstractAdvancedShopCell => (T)this;

		public void Show() => gameObject.SetActive(true);

		public void Hide() => gameObject.SetActive(false);
	}
}
